<%@ Page Title="Password Requests" Language="C#" MasterPageFile="~/Views/Shared/Site1.Master" Inherits="System.Web.Mvc.ViewPage<WebiDEAL.Models.ClsReqForPasswordLst>" %>
<asp:Content ID="Content1" ContentPlaceHolderID="head" runat="server"><title>Password Requests</title></asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2>Requests for Password Reset</h2>
    <table id="tblReq" border="1" cellpadding="3">
        <tr><th>Login-Id</th><th>User Name</th></tr>
        <% foreach (var item in Model.PropPubEnReqForPassword) { %>
        <tr><td><%: item.PropPubStrLoginId %></td><td><%: item.PropPubStrUserName %></td></tr>
        <% } %>
    </table>
    <% using (Html.BeginForm("ReqForPassword", "User")) { %>
    <p>The passwords of these users are reset to "test123".</p>
    <input type="submit" value="Reset Passwords" />
    <% } %>
</asp:Content>
