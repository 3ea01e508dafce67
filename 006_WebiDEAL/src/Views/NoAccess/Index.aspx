<%@ Page Title="No Access" Language="C#" MasterPageFile="~/Views/Shared/Site1.Master" Inherits="System.Web.Mvc.ViewPage" %>
<asp:Content ID="Content1" ContentPlaceHolderID="head" runat="server"><title>No Access</title></asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2>No Access</h2>
    <p>You do not have the rights for this page.</p>
    <p><%: Html.ActionLink("Home", "Index", "Home") %></p>
</asp:Content>
