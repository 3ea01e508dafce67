<%@ Page Title="Register" Language="C#" MasterPageFile="~/Views/Shared/Site1.Master" Inherits="System.Web.Mvc.ViewPage<WebiDEAL.Models.ClsRegisterModel>" %>
<asp:Content ID="Content1" ContentPlaceHolderID="head" runat="server"><title>Register</title></asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2>Register</h2>
    <p>This installation is not registered. Enter the registration key you were given for this system.</p>
    <% using (Html.BeginForm("Index", "Register", FormMethod.Post)) { %>
    <table>
        <tr><td><%: Html.LabelFor(m => m.PropPubStrRegisterVal) %></td><td><%: Html.TextAreaFor(m => m.PropPubStrRegisterVal, 4, 60, null) %></td></tr>
    </table>
    <input type="submit" value="Register" />
    <% } %>
    <% if (!String.IsNullOrEmpty(Model.PropPubStrMessage)) { %>
    <p id="pMessage" class="error"><%: Model.PropPubStrMessage %></p>
    <% } %>
</asp:Content>
