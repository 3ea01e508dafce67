<%@ Page Title="Mapping" Language="C#" MasterPageFile="~/Views/Shared/Site1.Master" Inherits="System.Web.Mvc.ViewPage<WebiDEAL.Models.ClsMapping>" %>
<asp:Content ID="Content1" ContentPlaceHolderID="head" runat="server"><title>Mapping</title>
<style type="text/css">.ClsOrder, #HidCellId { display: none; } .ClsDim, .ClsDom { display: block; font-size: smaller; } .ClsField { background-color: #eef; cursor: pointer; } .ClsSel { background-color: #ffd; } .ClsFormula { background-color: #dfd; }</style></asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2>Mapping</h2>
    <% using (Html.BeginForm("Index", "Mapping", FormMethod.Post, new { id = "frmMapping" })) { %>
    <p>Return <select id="PropPubIntReturnId" name="PropPubIntReturnId" onchange="$('#PropPubStrPreLnkBaseRoleURI').val(''); this.form.submit();"><option value="0"></option>
        <% foreach (var r in Model.PropPubLstReturns) { %><option value="<%: r.PropPubIntId %>"<%= r.PropPubIntId == Model.PropPubIntReturnId ? " selected=\"selected\"" : "" %>><%: r.PropPubIntId %> - <%: r.PropPubStrName %></option><% } %>
    </select>
    Layout <select id="PropPubStrPreLnkBaseRoleURI" name="PropPubStrPreLnkBaseRoleURI" onchange="this.form.submit();"><option value=""></option>
        <% foreach (var l in Model.PropPubLstPreLnkBases ?? new List<WebiDEAL.Models.ClsPreLnkBase>()) { %><option value="<%: l.PropPubStrRoleURI %>"<%= l.PropPubStrRoleURI == Model.PropPubStrPreLnkBaseRoleURI ? " selected=\"selected\"" : "" %>><%: l.PropPubStrName %></option><% } %>
    </select></p>
    <% } %>
    <% if (!string.IsNullOrEmpty(Model.PropPubStrPreLnkBaseRoleURI)) { %>
    <div id="divContent"><%= Model.PropPubStrContent %></div>
    <p><small>Built in <%: ViewData["timetaken"] %>. Click a cell to map it.</small></p>
    <fieldset><legend>Cell <span id="spnCell"></span></legend>
        Staging code <select id="selCode"><option value=""></option>
            <% foreach (var s in Model.PropPubLstStaging ?? new List<WebiDEAL.Models.ClsStaging>()) { %><option value="<%: s.PropPubStrCode %>"><%: s.PropPubStrCode %> - <%: s.PropPubStrCodeDescription %></option><% } %>
            <% if (Model.PropPubDtClmnStag != null) { foreach (System.Data.DataColumn c in Model.PropPubDtClmnStag.Columns) { %><option value="<%: c.ColumnName %>"><%: c.ColumnName %></option><% } } %>
        </select> or <input type="text" id="txtCode" size="12" />
        <input type="button" id="btnMap" value="Map" /> <input type="button" id="btnUnmap" value="Remove" /> <input type="button" id="btnClear" value="Clear" /><br />
        Footnote code <input type="text" id="txtFNCode" size="12" /> <input type="button" id="btnFN" value="Map footnote" /> <input type="button" id="btnUnFN" value="Remove footnote" />
    </fieldset>
    <fieldset><legend>Properties of the cell or, with "layout", of the whole layout</legend>
        Unit <select id="PropPubStrUnitId"><option value=""></option><% foreach (var u in Model.PropPubStrArrUnitScaleDetails ?? new WebiDEAL.Models.ClsUnitScaleDetails[0]) { %><option value="<%: u.PropPubUnitsId %>"><%: u.PropPubUnitsId %></option><% } %></select>
        Multiplier <input type="text" id="PropPubIntMultiplier" size="4" value="0" />
        Formula <input type="text" id="PropPubStrFormula" size="20" />
        <label><input type="checkbox" id="PropPubIsByDefaultProp" /> Layout default</label><br />
        From <select id="PropPubChrFS"><option value="p">period start</option><option value="c">current date</option></select>
        years <input type="text" id="PropPubIntFY" size="2" value="0" /> months <input type="text" id="PropPubIntFM" size="2" value="0" /> days <input type="text" id="PropPubIntFD" size="2" value="0" /> <input type="hidden" id="PropPubIntFT" value="0" />
        To <select id="PropPubChrTS"><option value="p">period end</option><option value="c">current date</option></select>
        years <input type="text" id="PropPubIntTY" size="2" value="0" /> months <input type="text" id="PropPubIntTM" size="2" value="0" /> days <input type="text" id="PropPubIntTD" size="2" value="0" /> <input type="hidden" id="PropPubIntTT" value="0" /><br />
        <input type="button" id="btnGetProp" value="Read cell" /> <input type="button" id="btnSaveProp" value="Save cell" />
        <input type="button" id="btnGetLayout" value="Read layout" /> <input type="button" id="btnSaveLayout" value="Save layout" />
        <input type="button" id="btnRemoveAll" value="Clear all codes" /> <input type="button" id="btnClearAll" value="Delete all mappings" />
    </fieldset>
    <p id="pMessage"></p>
    <script type="text/javascript">
        var url = '<%= Url.Content("~/Mapping/") %>';
        var props = ["PropPubStrUnitId", "PropPubIntMultiplier", "PropPubStrFormula", "PropPubChrFS", "PropPubIntFY", "PropPubIntFM", "PropPubIntFD", "PropPubIntFT", "PropPubChrTS", "PropPubIntTY", "PropPubIntTM", "PropPubIntTD", "PropPubIntTT"];
        var cell = null;
        function key() { return { PropPubIntReturnId: $("#PropPubIntReturnId").val(), PropPubStrRoleURI: $("#PropPubStrPreLnkBaseRoleURI").val() }; }
        // the cell's line item and members come from the labels of its column and row headers
        function cellData(td) {
            var row = $(td).parent(), heads = $(row.children()[0]).add($(row.parent().children()[0]).children()[row.children().index(td)]);
            var pri = heads.find("[id^=PriCombData]"), dom = heads.find("[id^=DomCombData]");
            var d = $.grep([pri.attr("DomPri"), dom.attr("DomComb")], function (v) { return v; }).join("|");
            return $.extend(key(), { PropPubStrCell: $(td).find("#HidCellId").text(), PropPubPriEle: pri.attr("Pri"), PropPubStrDimDoms: d,
                PropPubStrDim: pri.attr("Dim") || dom.attr("Dim") || "", PropPubStrPeriodType: pri.attr("PerTyp"), PropPubStrDataType: pri.attr("DataTyp") });
        }
        function withProps(data) { $.each(props, function (i, p) { data[p] = $("#" + p).val(); }); data.PropPubIsByDefaultProp = $("#PropPubIsByDefaultProp").is(":checked"); return data; }
        function call(action, data, reload) {
            $.getJSON(url + action, data, function (res) {
                if (!res[0]) { $("#pMessage").text(res[1]); return; }
                if (res.length > 1) { $.each(props, function (i, p) { if (res[1][p] != null) $("#" + p).val(res[1][p]); }); $("#PropPubIsByDefaultProp").prop("checked", res[1].PropPubIsByDefaultProp); $("#txtFNCode").val(res[1].PropPubStrFNCode); }
                if (reload) $("#frmMapping").submit(); else $("#pMessage").text("Done");
            });
        }
        function need() { if (!cell) { $("#pMessage").text("Click a cell first"); return false; } return true; }
        function BindDelCurrMapCode(span) { call("FunPubRemoveMapping", cellData($(span).closest("td")), true); }
        function BindDelCurrMapFNCode(span) { call("FunPubRemoveFNMapping", cellData($(span).closest("td")), true); }
        $(document).ready(function () {
            $(".ClsField").click(function () { $(".ClsSel").removeClass("ClsSel"); $(this).addClass("ClsSel"); cell = cellData(this); $("#spnCell").text(cell.PropPubStrCell); $("#txtCode").val($(this).find("#MapCode").text()); });
            $("#btnMap").click(function () { if (need()) call("FunPubApplyMapping", withProps($.extend({}, cell, { PropPubStrCode: $("#txtCode").val() || $("#selCode").val() })), true); });
            $("#btnUnmap").click(function () { if (need()) call("FunPubRemoveMapping", cell, true); });
            $("#btnClear").click(function () { if (need()) call("FunPubClearMapping", cell, true); });
            $("#btnFN").click(function () { if (need()) call("FunPubFNApplyMapping", $.extend({}, cell, { PropPubStrFNCode: $("#txtFNCode").val() }), true); });
            $("#btnUnFN").click(function () { if (need()) call("FunPubRemoveFNMapping", cell, true); });
            $("#btnGetProp").click(function () { if (need()) call("FunPubGetProperties", cell, false); });
            $("#btnSaveProp").click(function () { if (need()) call("FunPubSaveProperties", withProps($.extend({}, cell)), true); });
            $("#btnGetLayout").click(function () { call("FunPubGetPreLinkBaseProperties", key(), false); });
            $("#btnSaveLayout").click(function () { call("FunPubSavePreLinkBaseProperties", withProps(key()), false); });
            $("#btnRemoveAll").click(function () { call("FunPubRemoveAllMap", key(), true); });
            $("#btnClearAll").click(function () { call("FunPubClearAllMap", key(), true); });
        });
    </script>
    <% } %>
</asp:Content>
