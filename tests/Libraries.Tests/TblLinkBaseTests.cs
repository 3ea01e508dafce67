/*
 * Loads a table linkbase and its generic-label file from the Data/004 folder with
 * ClsTableLnkBase.FunPubLoadAll, then checks the tables, breakdown arcs, rule nodes, subtree arcs
 * and labels it read. The second test never edits the shared data files. It writes changed copies
 * into a new temp folder and loads the same ClsTableLnkBase twice, and each load shows only what
 * the current files hold.
 */
using System;
using System.IO;
using System.Linq;
using TblLinkBase;
using Xunit;

namespace Libraries.Tests
{
    public class TblLinkBaseTests
    {
        [Fact]
        public void LoadAllReadsTableLinkbaseWithRoleRefsAndLabels()
        {
            string dir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "004");
            ClsTableLnkBase tlb = new ClsTableLnkBase();
            tlb.FunPubLoadAll(Path.Combine(dir, "TLB.xml"), Path.Combine(dir, "TLBGL.xml"));

            Assert.Equal("T1", tlb.PropPubLstTables.Single().PropPubStrId);
            ClsTableBreakDownArc arc = tlb.PropPubLstTblBreakDownArcs.Single();
            Assert.Equal(new[] { "tbl", "x" }, new[] { arc.PropPubStrFrom, arc.PropPubStrAxis });
            // 006 (ReturnController) joins the breakdown to its rule node by label, then follows the subtree arcs from it.
            Assert.Equal("eg:Deposits", tlb.PropPubLstRuleNodes.First(a => a.PropPubStrLabel == arc.PropPubStrTo).PropPubStrConcept);
            Assert.Equal("r2", tlb.PropPubLstDefNodeSubTreeArcs.Single(a => a.PropPubStrFrom == arc.PropPubStrTo).PropPubStrTo);
            Assert.Equal(2, tlb.PropPubLstRuleNodes.Count);
            // Index 1 expects the rule nodes in their file order, where the second node carries
            // both the unit and the currency dimension.
            ClsRuleNode r2 = tlb.PropPubLstRuleNodes[1];
            Assert.Equal("iso4217:INR", r2.PropPubStrUnit);
            Assert.Equal("eg:INR", r2.PropPubDimDoms.Single(d => d.PropPubStrDimension == "eg:CurrencyAxis").PropPubStrDomain);
            ClsLabel label = tlb.PropPubLstLabels.Single();
            Assert.Equal(new object[] { "TLB.xml#R1", "Deposits", 2 }, new object[] { label.PropPubStrRuleNode, label.PropPubStrLabels, label.PropPubIntOrder });
        }

        [Fact]
        public void LoadAllReadsATypedDimensionValueAndALabelOrderThatIsNoInteger()
        {
            string dir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "004");
            // A GUID-named folder gives each run its own copies, so runs never overwrite each
            // other's files.
            string copy = Path.Combine(Path.GetTempPath(), "tlb-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(copy);
            string tlbPath = Path.Combine(copy, "TLB.xml"), glPath = Path.Combine(copy, "TLBGL.xml");
            // The typed dimension goes in just before the unit, which puts it inside the same rule
            // node as the unit (index 1).
            File.WriteAllText(tlbPath, File.ReadAllText(Path.Combine(dir, "TLB.xml")).Replace("<formula:unit>",
                "<formula:typedDimension dimension=\"eg:IdAxis\"><formula:value>'7'</formula:value></formula:typedDimension><formula:unit>"));
            string labels = File.ReadAllText(Path.Combine(dir, "TLBGL.xml"));
            ClsTableLnkBase tlb = new ClsTableLnkBase();

            File.WriteAllText(glPath, labels.Replace(" order=\"2\"", " order=\"2.0\""));
            tlb.FunPubLoadAll(tlbPath, glPath);
            // The typed dimension is read with an empty domain and comes after the explicit
            // currency member.
            Assert.Equal(new[] { "eg:CurrencyAxis=eg:INR", "eg:IdAxis=" }, tlb.PropPubLstRuleNodes[1].PropPubDimDoms.Select(d => d.PropPubStrDimension + "=" + d.PropPubStrDomain));
            // An order written as "2.0" is still read as 2, not rejected or replaced by the
            // default.
            Assert.Equal(2, tlb.PropPubLstLabels.Single().PropPubIntOrder);

            // without an order the arc has the default order 1
            File.WriteAllText(glPath, labels.Replace(" order=\"2\"", ""));
            // This is the same object loaded a second time; Single() passing shows the label from
            // the first load is not kept next to the new one.
            tlb.FunPubLoadAll(tlbPath, glPath);
            Assert.Equal(1, tlb.PropPubLstLabels.Single().PropPubIntOrder);
        }
    }
}
