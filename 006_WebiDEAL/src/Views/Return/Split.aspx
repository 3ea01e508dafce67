<%@ Page Title="Split Layout" Language="C#" MasterPageFile="~/Views/Shared/Site1.Master" Inherits="System.Web.Mvc.ViewPage<WebiDEAL.Models.ClsPreLnkBase>" %>
<asp:Content ID="Content1" ContentPlaceHolderID="head" runat="server"><title>Split Layout</title></asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2>Split Layout <%: Model.PropPubStrName %></h2>
    <p>The members ticked move to the new layout; a dimension with none ticked stays whole in both.</p>
    <% using (Html.BeginForm("Split", "Return", FormMethod.Post)) { %>
    <%: Html.ValidationSummary(true) %>
    <input type="hidden" name="VDReturnId" value="<%: ViewData["VDReturnId"] %>" />
    <input type="hidden" name="PropPubStrRoleURI" value="<%: Model.PropPubStrRoleURI %>" />
    <p><%: Html.LabelFor(m => m.PropPubStrName) %> <%: Html.TextBox("PropPubStrSplitName", Model.PropPubStrSplitName) %> <%: Html.ValidationMessage("PropPubStrName") %></p>
    <% int i = 0; foreach (var dim in Model.PropPubLstDimDoms ?? new List<WebiDEAL.Models.ClsDimDoms>()) { string p = "PropPubLstDimDoms[" + i + "]."; %>
    <fieldset><legend><%: dim.PropPubStrDimText %> (<%: dim.PropPubStrDim %>)</legend>
        <input type="hidden" name="<%= p %>PropPubDecDimOrder" value="<%: dim.PropPubDecDimOrder %>" />
        <input type="hidden" name="<%= p %>PropPubStrDim" value="<%: dim.PropPubStrDim %>" />
        <input type="hidden" name="<%= p %>PropPubStrDimText" value="<%: dim.PropPubStrDimText %>" />
        <input type="hidden" name="<%= p %>PropPubBoolIsTypeDim" value="<%: dim.PropPubBoolIsTypeDim %>" />
        <% int j = 0; foreach (var dom in dim.PropPubLstDoms) { string q = p + "PropPubLstDoms[" + j + "]."; %>
        <input type="hidden" name="<%= q %>PropPubIntId" value="<%: dom.PropPubIntId %>" />
        <input type="hidden" name="<%= q %>PropPubStrDom" value="<%: dom.PropPubStrDom %>" />
        <input type="hidden" name="<%= q %>PropPubStrDomText" value="<%: dom.PropPubStrDomText %>" />
        <%: Html.CheckBox(q + "PropPubBoolIsSelected", dom.PropPubBoolIsSelected) %> <%: dom.PropPubStrDomText %><br />
        <% j++; } %>
    </fieldset>
    <% i++; } %>
    <input type="submit" value="Split" /> <%: Html.ActionLink("Back to Return", "Edit", "Return", new { PropPubIntId = ViewData["VDReturnId"] }, null) %>
    <% } %>
</asp:Content>
