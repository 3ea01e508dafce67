<%@ Page Title="Error" Language="C#" MasterPageFile="~/Views/Shared/Site1.Master" Inherits="System.Web.Mvc.ViewPage<System.Web.Mvc.HandleErrorInfo>" %>
<asp:Content ID="Content1" ContentPlaceHolderID="head" runat="server"><title>Error</title></asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2>Error</h2>
    <p>Sorry, an error occurred while processing your request.</p>
    <p><%: Html.ActionLink("Home", "Index", "Home") %></p>
</asp:Content>
