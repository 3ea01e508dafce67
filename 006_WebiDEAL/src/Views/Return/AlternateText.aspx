<%@ Page Title="Alternate Texts" Language="C#" MasterPageFile="~/Views/Shared/Site1.Master" Inherits="System.Web.Mvc.ViewPage<WebiDEAL.Models.ClsPreLnkBase>" %>
<asp:Content ID="Content1" ContentPlaceHolderID="head" runat="server"><title>Alternate Texts</title></asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2>Alternate Texts of <%: Model.PropPubStrName %></h2>
    <% if ((string)ViewData["PostBackMode"] == "SAVE") { %><p id="pSaved">Saved the alternate texts of <%: ViewData["StrDimension"] %>.</p><% } %>
    <% foreach (var dim in Model.PropPubLstDimDoms ?? new List<WebiDEAL.Models.ClsDimDoms>()) { %>
    <% using (Html.BeginForm("AlternateText", "Return", FormMethod.Post)) { %>
    <fieldset><legend><%: dim.PropPubStrDimText %> (<%: dim.PropPubStrDim %>)</legend>
        <input type="hidden" name="PostBackMode" value="SAVE" />
        <input type="hidden" name="IntReturnId" value="<%: ViewData["IntReturnId"] %>" />
        <input type="hidden" name="IntPreLnkBaseId" value="<%: ViewData["IntPreLnkBaseId"] %>" />
        <input type="hidden" name="StrDimension" value="<%: dim.PropPubStrDim %>" />
        <table>
            <% int i = 0; foreach (var dom in dim.PropPubLstDoms) { %>
            <tr><td><%: dom.PropPubStrDomText %><input type="hidden" name="LstDoms[<%= i %>].PropPubStrDom" value="<%: dom.PropPubStrDom %>" /></td>
                <td><input type="text" name="LstDoms[<%= i %>].PropPubStrAltTxt" value="<%: dom.PropPubStrAltTxt %>" /></td></tr>
            <% i++; } %>
        </table>
        <input type="submit" value="Save" />
    </fieldset>
    <% } } %>
    <p><%: Html.ActionLink("Back to Return", "Edit", "Return", new { PropPubIntId = ViewData["IntReturnId"] }, null) %></p>
</asp:Content>
