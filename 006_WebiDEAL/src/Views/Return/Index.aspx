<%@ Page Title="Returns" Language="C#" MasterPageFile="~/Views/Shared/Site1.Master" Inherits="System.Web.Mvc.ViewPage<WebiDEAL.Models.ClsReturnList>" %>
<asp:Content ID="Content1" ContentPlaceHolderID="head" runat="server"><title>Returns</title></asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2>Returns</h2>
    <% if (Model.PropPubHasNew || Model.PropPubHasEdit) { %><p><%: Html.ActionLink("Create Return", "Create", "Return") %></p><% } %>
    <table id="tblReturns" border="1" cellpadding="3">
        <tr><th>Id</th><th>Name</th><th>Version</th><th>Entry schema</th><th>Is Active</th><th></th></tr>
        <% foreach (var item in Model.PropPubLstReturns) { %>
        <tr>
            <td><%: item.PropPubIntId %></td>
            <td><%: item.PropPubStrName %></td>
            <td><%: item.PropPubStrVersion %></td>
            <td><%: item.PropPubStrXSDPath %></td>
            <td><%: item.PropPubBoolIsActive ? "Yes" : "No" %></td>
            <td><%: Html.ActionLink(Model.PropPubHasEdit ? "Edit" : "View", "Edit", "Return", new { PropPubIntId = item.PropPubIntId }, null) %></td>
        </tr>
        <% } %>
    </table>
</asp:Content>
