<%@ Page Title="Create Return" Language="C#" MasterPageFile="~/Views/Shared/Site1.Master" Inherits="System.Web.Mvc.ViewPage<WebiDEAL.Models.ClsReturn>" %>
<asp:Content ID="Content1" ContentPlaceHolderID="head" runat="server"><title>Create Return</title></asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2>Create Return</h2>
    <% Html.RenderPartial("ReturnForm", Model); %>
</asp:Content>
