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
            // Labels come from the second file and point back into TLB.xml by href, as the label
            // assertion below shows.
            tlb.FunPubLoadAll(Path.Combine(dir, "TLB.xml"), Path.Combine(dir, "TLBGL.xml"));

            Assert.Equal("T1", tlb.PropPubLstTables.Single().PropPubStrId);
            ClsTableBreakDownArc arc = tlb.PropPubLstTblBreakDownArcs.Single();
            Assert.Equal(new[] { "tbl", "x" }, new[] { arc.PropPubStrFrom, arc.PropPubStrAxis });
            // 006 (ReturnController) joins the breakdown to its rule node by label, then follows the subtree arcs from it.
            Assert.Equal("eg:Deposits", tlb.PropPubLstRuleNodes.First(a => a.PropPubStrLabel == arc.PropPubStrTo).PropPubStrConcept);
            // The subtree arc starts where the breakdown arc ends.
            Assert.Equal("r2", tlb.PropPubLstDefNodeSubTreeArcs.Single(a => a.PropPubStrFrom == arc.PropPubStrTo).PropPubStrTo);
            Assert.Equal(2, tlb.PropPubLstRuleNodes.Count);
            // Index 1 relies on rule nodes keeping the order of the file.
            ClsRuleNode r2 = tlb.PropPubLstRuleNodes[1];
            Assert.Equal("iso4217:INR", r2.PropPubStrUnit);
            Assert.Equal("eg:INR", r2.PropPubDimDoms.Single(d => d.PropPubStrDimension == "eg:CurrencyAxis").PropPubStrDomain);
            ClsLabel label = tlb.PropPubLstLabels.Single();
            // The label's order comes back as an int.
            Assert.Equal(new object[] { "TLB.xml#R1", "Deposits", 2 }, new object[] { label.PropPubStrRuleNode, label.PropPubStrLabels, label.PropPubIntOrder });
        }
    }
}
