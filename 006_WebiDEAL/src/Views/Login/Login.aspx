<%@ Page Title="Login" Language="C#" MasterPageFile="~/Views/Shared/Site1.Master" Inherits="System.Web.Mvc.ViewPage<WebiDEAL.Models.ClsLoginModel>" %>
<asp:Content ID="Content1" ContentPlaceHolderID="head" runat="server"><title>Login</title></asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2>Login</h2>
    <% using (Html.BeginForm("Login", "Login", FormMethod.Post)) { %>
    <%: Html.ValidationSummary(true) %>
    <table>
        <tr><td><%: Html.LabelFor(m => m.LoginId) %></td><td><%: Html.TextBoxFor(m => m.LoginId) %> <%: Html.ValidationMessageFor(m => m.LoginId) %></td></tr>
        <tr><td><%: Html.LabelFor(m => m.Password) %></td><td><%: Html.PasswordFor(m => m.Password) %> <%: Html.ValidationMessageFor(m => m.Password) %></td></tr>
        <tr><td></td><td><%: Html.CheckBoxFor(m => m.rememberMe) %> <label for="rememberMe">Remember me</label></td></tr>
    </table>
    <input type="submit" value="Log In" />
    <% } %>
    <p><%: Html.ActionLink("Forgot password?", "ForgotPassword", "User") %></p>
</asp:Content>
