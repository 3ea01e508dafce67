<%@ Page Title="Content Builder" Language="C#" MasterPageFile="~/Views/Shared/Site1.Master" Inherits="System.Web.Mvc.ViewPage<WebiDEAL.Models.ClsContentBuilder>" %>
<asp:Content ID="Content1" ContentPlaceHolderID="head" runat="server"><title>Content Builder</title>
<style type="text/css">.ClsOrder { display: none; } .ClsDim, .ClsDom { display: block; font-size: smaller; } .ClsSel { background-color: #ffd; }</style></asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2>Content Builder</h2>
    <% using (Html.BeginForm("Index", "ContentBuilder", FormMethod.Post, new { id = "frmContent" })) { %>
    <input type="hidden" id="PropPubStrPostMode" name="PropPubStrPostMode" value="" />
    <input type="hidden" name="Collapse" value="<%: ViewData["Collapse"] %>" /><input type="hidden" name="ColPri" value="<%: ViewData["ColPri"] %>" /><input type="hidden" name="ColDom" value="<%: ViewData["ColDom"] %>" />
    <p>Return <select id="PropPubIntReturnId" name="PropPubIntReturnId" onchange="$('#PropPubStrPreLnkBaseRoleURI').val(''); this.form.submit();"><option value="0"></option>
        <% foreach (var r in Model.PropPubLstReturns) { %><option value="<%: r.PropPubIntId %>"<%= r.PropPubIntId == Model.PropPubIntReturnId ? " selected=\"selected\"" : "" %>><%: r.PropPubIntId %> - <%: r.PropPubStrName %></option><% } %>
    </select>
    Layout <select id="PropPubStrPreLnkBaseRoleURI" name="PropPubStrPreLnkBaseRoleURI" onchange="$('#PropPubStrPostMode').val('SELPRELNK'); this.form.submit();"><option value=""></option>
        <% foreach (var l in Model.PropPubLstPreLnkBases ?? new List<WebiDEAL.Models.ClsPreLnkBase>()) { %><option value="<%: l.PropPubStrRoleURI %>"<%= l.PropPubStrRoleURI == Model.PropPubStrPreLnkBaseRoleURI ? " selected=\"selected\"" : "" %>><%: l.PropPubStrName %></option><% } %>
    </select>
    <% if (!string.IsNullOrEmpty(Model.PropPubStrPreLnkBaseRoleURI)) { %>
    <%: Html.CheckBox("PropPubIsPriEleVert", Model.PropPubIsPriEleVert) %><label for="PropPubIsPriEleVert">Line items down the rows</label>
    <input type="submit" value="Save" onclick="$('#PropPubStrPostMode').val('SAVE');" /><% } %></p>
    <% } %>
    <% if (!string.IsNullOrEmpty(Model.PropPubStrPreLnkBaseRoleURI)) { %>
    <div id="divContent"><%= Model.PropPubStrContent %></div>
    <p><small>Built in <%: ViewData["timetaken"] %>. Click an entry of the grid to select it for update or delete.</small></p>
    <fieldset><legend>Line item</legend>
        <select id="selPri"><% foreach (var p in Model.PropPubLstPriEles ?? new List<WebiDEAL.Models.ClsPriEles>()) { %><option value="<%: p.PropPubIntId %>"><%: p.PropPubStrPriText %> (<%: p.PropPubStrPri %>)</option><% } %></select>
        <% foreach (var d in Model.PropPubLstDimDoms ?? new List<WebiDEAL.Models.ClsDimDoms>()) { %>
        <%: d.PropPubStrDimText %> <select class="selPriDom"><option value=""></option><% foreach (var m in d.PropPubLstDoms) { %><option value="<%: m.PropPubIntId %>"><%: m.PropPubStrDomText %></option><% } %></select>
        <% } %>
        Order <input type="text" id="txtPriOrder" size="3" value="1" /> Alternate text <input type="text" id="txtPriAlt" />
        <input type="button" id="btnAddPri" value="Add" /> <input type="button" id="btnUpdPri" value="Update selected" /> <input type="button" id="btnDelPri" value="Delete selected" />
    </fieldset>
    <fieldset><legend>Member combination</legend>
        <% foreach (var d in Model.PropPubLstDimDoms ?? new List<WebiDEAL.Models.ClsDimDoms>()) { %>
        <%: d.PropPubStrDimText %> <select class="selDom"><option value=""></option><% foreach (var m in d.PropPubLstDoms) { %><option value="<%: m.PropPubIntId %>"><%: m.PropPubStrDomText %></option><% } %></select>
        <% } %>
        Order <input type="text" id="txtDomOrder" size="3" value="1" /> Alternate text <input type="text" id="txtDomAlt" />
        <input type="button" id="btnAddDom" value="Add" /> <input type="button" id="btnUpdDom" value="Update selected" /> <input type="button" id="btnDelDom" value="Delete selected" />
    </fieldset>
    <p id="pMessage"></p>
    <script type="text/javascript">
        $(document).ready(function () {
            var url = '<%= Url.Content("~/ContentBuilder/") %>';
            var key = { IntReturnId: $("#PropPubIntReturnId").val(), StrPreLnkRoleURI: $("#PropPubStrPreLnkBaseRoleURI").val() };
            var selPri = null, selDom = null;
            function doms(cls) { return $.grep($.map($(cls), function (s) { return $(s).val(); }), function (v) { return v != ""; }).join("|"); }
            function call(action, data) {
                $.getJSON(url + action, $.extend({}, key, data), function (res) {
                    if (res[0]) { $("#PropPubStrPostMode").val("SELPRELNK"); $("#frmContent").submit(); } else $("#pMessage").text(res[1]);
                });
            }
            $("#PropPubIsPriEleVert").change(function () { $.getJSON(url + "FunPubAssignPriEleDir", { IntReturnId: key.IntReturnId, StrPreLnkRoleURI: key.StrPreLnkRoleURI, IsPriEleVert: this.checked }, function (res) { if (res[0]) { $("#PropPubStrPostMode").val("SELPRELNK"); $("#frmContent").submit(); } else $("#pMessage").text(res[1]); }); });
            $(".ClsPriComb").click(function () { $(".ClsSel").removeClass("ClsSel"); $(this).addClass("ClsSel"); selPri = $(this); selDom = null; });
            $(".ClsDomComb").click(function () { $(".ClsSel").removeClass("ClsSel"); $(this).addClass("ClsSel"); selDom = $(this); selPri = null; });
            function old(sel, attr) { var l = sel.find("[id^=" + attr + "]"); return { doms: l.attr(attr == "PriCombData" ? "DomPri" : "DomComb"), pri: l.attr("Pri"), dim: l.attr("Dim") || "", order: sel.find(".ClsOrder").text() }; }
            $("#btnAddPri").click(function () { call("FunPubAddPri", { StrPriEle: $("#selPri").val(), StrDimDoms: doms(".selPriDom"), StrDim: "", DecOrder: $("#txtPriOrder").val(), StrAltText: $("#txtPriAlt").val() }); });
            $("#btnAddDom").click(function () { call("FunPubAddDom", { StrDimDoms: doms(".selDom"), StrDim: "", DecOrder: $("#txtDomOrder").val(), StrAltText: $("#txtDomAlt").val() }); });
            $("#btnDelPri").click(function () { if (!selPri) return; var o = old(selPri, "PriCombData"); call("FunPubDeletePri", { StrPriEle: o.pri, StrDimDoms: o.doms, StrDim: o.dim, DecOrder: o.order }); });
            $("#btnDelDom").click(function () { if (!selDom) return; var o = old(selDom, "DomCombData"); call("FunPubDeleteDom", { StrDimDoms: o.doms, StrDim: o.dim, DecOrder: o.order }); });
            $("#btnUpdPri").click(function () { if (!selPri) return; var o = old(selPri, "PriCombData"); call("FunPubUpdatePri", { StrPriEle: o.pri, StrDimDoms: o.doms, StrDim: o.dim, DecOrder: o.order, StrNewPriEle: $("#selPri").val(), StrNewDimDoms: doms(".selPriDom"), StrNewDim: "", DecNewOrder: $("#txtPriOrder").val(), StrAltText: $("#txtPriAlt").val() }); });
            $("#btnUpdDom").click(function () { if (!selDom) return; var o = old(selDom, "DomCombData"); call("FunPubUpdateDom", { StrDimDoms: o.doms, StrDim: o.dim, DecOrder: o.order, StrNewDimDoms: doms(".selDom"), StrNewDim: "", DecNewOrder: $("#txtDomOrder").val(), StrAltText: $("#txtDomAlt").val() }); });
        });
    </script>
    <% } %>
</asp:Content>
