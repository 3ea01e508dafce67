<%@ Page Title="Edit User" Language="C#" MasterPageFile="~/Views/Shared/Site1.Master" Inherits="System.Web.Mvc.ViewPage<WebiDEAL.Models.ClsUserModel>" %>
<asp:Content ID="Content1" ContentPlaceHolderID="head" runat="server"><title>Edit User</title></asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2>Edit User</h2>
    <% if (Model == null) { %>
    <p>You have no right to edit users.</p>
    <% } else { %>
    <% using (Html.BeginForm()) { %>
    <%: Html.ValidationSummary(true) %>
    <%: Html.HiddenFor(m => m.PropPubStrUserId) %>
    <table>
        <tr><td><%: Html.LabelFor(m => m.PropPubStrLoginId) %></td>
            <td><%: Html.TextBoxFor(m => m.PropPubStrLoginId, new { @readonly = "readonly" }) %> <%: Html.ValidationMessageFor(m => m.PropPubStrLoginId) %></td></tr>
        <tr><td><%: Html.LabelFor(m => m.PropPubStrName) %></td><td><%: Html.TextBoxFor(m => m.PropPubStrName, new { required = "required" }) %></td></tr>
        <tr><td><%: Html.LabelFor(m => m.PropPubStrEmail) %></td><td><%: Html.TextBoxFor(m => m.PropPubStrEmail, new { required = "required" }) %></td></tr>
        <tr><td><label for="PropPubIntRoleId">Role</label></td><td><%: Html.DropDownListFor(m => m.PropPubIntRoleId, Model.PropPubEnSelLstItmRoles) %></td></tr>
        <tr><td><label for="PropPubIntCategoryId">Category</label></td><td><%: Html.DropDownListFor(m => m.PropPubIntCategoryId, Model.PropPubEnClsCategoryModel) %></td></tr>
        <tr><td><%: Html.LabelFor(m => m.PropPubBoolIsActive) %></td><td><%: Html.CheckBoxFor(m => m.PropPubBoolIsActive) %></td></tr>
    </table>
    <input type="submit" value="Save" />
    <% } %>
    <% } %>
    <%: Html.ActionLink("Back to List", "Index", "User") %>
</asp:Content>
