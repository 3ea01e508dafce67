<%@ Page Title="Update Password" Language="C#" MasterPageFile="~/Views/Shared/Site1.Master" Inherits="System.Web.Mvc.ViewPage<WebiDEAL.Models.ClsChangePasswordModel>" %>
<asp:Content ID="Content1" ContentPlaceHolderID="head" runat="server"><title>Update Password</title></asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2>Set a New Password</h2>
    <% using (Html.BeginForm("UpdatePassword", "User")) { %>
    <%: Html.ValidationSummary(true) %>
    <table>
        <tr><td>New Password</td><td><%: Html.PasswordFor(m => m.NewPassword) %> <%: Html.ValidationMessageFor(m => m.NewPassword) %></td></tr>
        <tr><td>Confirm Password</td><td><%: Html.PasswordFor(m => m.ConfirmPassword) %> <%: Html.ValidationMessageFor(m => m.ConfirmPassword) %></td></tr>
    </table>
    <input type="submit" value="Save" />
    <% } %>
    <p><%: Html.ActionLink("Back to Login", "Login", "Login") %></p>
</asp:Content>
