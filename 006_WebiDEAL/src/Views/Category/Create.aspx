<%@ Page Title="Create Category" Language="C#" MasterPageFile="~/Views/Shared/Site1.Master" Inherits="System.Web.Mvc.ViewPage<WebiDEAL.Models.ClsCategoryModel>" %>
<asp:Content ID="Content1" ContentPlaceHolderID="head" runat="server"><title>Create Category</title></asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2>Create Category</h2>
    <% using (Html.BeginForm()) { %>
    <%: Html.ValidationSummary(true) %>
    <p><%: Html.LabelFor(m => m.PropPubStrName) %> <%: Html.TextBoxFor(m => m.PropPubStrName) %> <%: Html.ValidationMessageFor(m => m.PropPubStrName) %></p>
    <p><%: Html.LabelFor(m => m.PropPubBoolIsActive) %> <%: Html.CheckBox("PropPubBoolIsActive", true) %></p>
    <p>Returns in this category: <%: Html.ValidationMessageFor(m => m.RequestedSelected) %></p>
    <table id="tblForms">
        <% foreach (var f in Model.PropPubIESelForms) { %>
        <tr><td><input type="checkbox" name="RequestedSelected" value="<%: f.PropPubIntId %>" checked="checked" /></td><td><%: f.PropPubStrName %></td></tr>
        <% } %>
        <% foreach (var f in Model.PropPubIEForms) { %>
        <tr><td><input type="checkbox" name="RequestedSelected" value="<%: f.PropPubIntId %>" /></td><td><%: f.PropPubStrName %></td></tr>
        <% } %>
    </table>
    <input type="submit" value="Save" /> <%: Html.ActionLink("Back to List", "Index", "Category") %>
    <% } %>
</asp:Content>
