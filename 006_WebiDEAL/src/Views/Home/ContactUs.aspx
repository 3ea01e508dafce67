<%@ Page Title="Contact Us" Language="C#" MasterPageFile="~/Views/Shared/Site1.Master" Inherits="System.Web.Mvc.ViewPage<WebiDEAL.Models.ClsMasterModel>" %>
<asp:Content ID="Content1" ContentPlaceHolderID="head" runat="server"><title>Contact Us</title></asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2>Contact Us</h2>
    <p>For access, passwords and help with returns, contact the administrator of this installation.</p>
</asp:Content>
