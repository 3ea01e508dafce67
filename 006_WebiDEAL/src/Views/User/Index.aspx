<%@ Page Title="Users" Language="C#" MasterPageFile="~/Views/Shared/Site1.Master" Inherits="System.Web.Mvc.ViewPage<WebiDEAL.Models.ClsUserListModel>" %>
<asp:Content ID="Content1" ContentPlaceHolderID="head" runat="server"><title>Users</title></asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2>Users</h2>
    <% if (Model.PropPubHasNew) { %><p><%: Html.ActionLink("Create User", "Create", "User") %></p><% } %>
    <table id="tblUsers" border="1" cellpadding="3">
        <tr><th>Login-Id</th><th>User Name</th><th>Email Address</th><th>Role</th><th>Category</th><th>Is Active</th><th></th></tr>
        <% foreach (var item in Model.PropPubEnUserMod) { %>
        <tr>
            <td><%: item.PropPubStrLoginId %></td>
            <td><%: item.PropPubStrName %></td>
            <td><%: item.PropPubStrEmail %></td>
            <td><%: item.PropPubStrRoleDescri %></td>
            <td><%: item.PropPubStrCategoryName %></td>
            <td><%: item.PropPubBoolIsActive ? "Yes" : "No" %></td>
            <td><% if (Model.PropPubHasEdit) { %><%: Html.ActionLink("Edit", "Edit", "User", new { id = item.PropPubStrUserId }, null) %><% } %></td>
        </tr>
        <% } %>
    </table>
</asp:Content>
