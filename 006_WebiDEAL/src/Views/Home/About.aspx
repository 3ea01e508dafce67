<%@ Page Title="About" Language="C#" MasterPageFile="~/Views/Shared/Site1.Master" Inherits="System.Web.Mvc.ViewPage<WebiDEAL.Models.ClsMasterModel>" %>
<asp:Content ID="Content1" ContentPlaceHolderID="head" runat="server"><title>About</title></asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2>About</h2>
    <p>WebiDEAL prepares a bank's regulatory XBRL returns: it sets up returns from their taxonomies, maps and extracts
       the bank's data, and creates, validates, approves and renders the XBRL instances.</p>
</asp:Content>
