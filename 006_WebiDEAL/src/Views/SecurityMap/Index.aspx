<%@ Page Title="Roles" Language="C#" MasterPageFile="~/Views/Shared/Site1.Master" Inherits="System.Web.Mvc.ViewPage<WebiDEAL.Models.ClsSecurityShellListModel>" %>
<asp:Content ID="Content1" ContentPlaceHolderID="head" runat="server"><title>Roles</title></asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2>Roles</h2>
    <% if (Model.PropPubHasNew) { %><p><%: Html.ActionLink("Create Role", "Create", "SecurityMap") %></p><% } %>
    <table id="tblRoles" border="1" cellpadding="3">
        <tr><th>Role Description</th><th>Is Active</th><th></th></tr>
        <% foreach (var item in Model.ObjEnSecShellMod) { %>
        <tr>
            <td><%: item.PropPubStrRoleStrName %></td>
            <td><%: item.PropPubBoolIsActive ? "Yes" : "No" %></td>
            <td><% if (Model.PropPubHasEdit) { %><%: Html.ActionLink("Edit", "Edit", "SecurityMap", new { id = item.PropPubIntRoleId }, null) %><% } %></td>
        </tr>
        <% } %>
    </table>
</asp:Content>
