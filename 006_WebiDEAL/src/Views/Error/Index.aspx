<%@ Page Title="Error" Language="C#" MasterPageFile="~/Views/Shared/Site1.Master" Inherits="System.Web.Mvc.ViewPage<WebiDEAL.Models.ClsErrorModel>" %>
<asp:Content ID="Content1" ContentPlaceHolderID="head" runat="server"><title>Error</title></asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2>Error</h2>
    <p>An error occurred while processing your request.</p>
    <% if (Model != null && !String.IsNullOrEmpty(Model.Error)) { %><p class="error"><%: Model.Error %></p><% } %>
    <p><%: Html.ActionLink("Home", "Index", "Home") %> | <%: Html.ActionLink("Log In", "Login", "Login") %></p>
</asp:Content>
