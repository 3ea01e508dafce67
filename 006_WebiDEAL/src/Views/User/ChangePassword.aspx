<%@ Page Title="Change Password" Language="C#" MasterPageFile="~/Views/Shared/Site1.Master" Inherits="System.Web.Mvc.ViewPage<WebiDEAL.Models.ClsChangePasswordModel>" %>
<asp:Content ID="Content1" ContentPlaceHolderID="head" runat="server"><title>Change Password</title></asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2>Change Password</h2>
    <% using (Html.BeginForm("ChangePassword", "User")) { %>
    <%: Html.ValidationSummary(true) %>
    <table>
        <tr><td>Old Password</td><td><%: Html.PasswordFor(m => m.Password) %> <%: Html.ValidationMessageFor(m => m.Password) %></td></tr>
        <tr><td>New Password</td><td><%: Html.PasswordFor(m => m.NewPassword) %> <%: Html.ValidationMessageFor(m => m.NewPassword) %></td></tr>
        <tr><td>Confirm Password</td><td><%: Html.PasswordFor(m => m.ConfirmPassword) %> <%: Html.ValidationMessageFor(m => m.ConfirmPassword) %></td></tr>
        <tr><td>Security Question</td><td><%: Html.DropDownListFor(m => m.PropPubIntQuestionId, Model.PropPubEnClsQuestionModel) %></td></tr>
        <tr><td>Answer</td><td><%: Html.TextBoxFor(m => m.PropPubStrAnswer) %> <%: Html.ValidationMessageFor(m => m.PropPubStrAnswer) %></td></tr>
    </table>
    <input type="submit" value="Change Password" />
    <% } %>
</asp:Content>
