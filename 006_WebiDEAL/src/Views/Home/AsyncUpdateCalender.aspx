<%@ Page Title="Calendar" Language="C#" MasterPageFile="~/Views/Shared/Site1.Master" Inherits="System.Web.Mvc.ViewPage" %>
<asp:Content ID="Content1" ContentPlaceHolderID="head" runat="server"><title>Calendar</title></asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2>Calendar</h2>
    <p>The filing calendar is shown on the <%: Html.ActionLink("home page", "Index", "Home") %>.</p>
</asp:Content>
