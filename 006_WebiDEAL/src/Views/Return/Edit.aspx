<%@ Page Title="Edit Return" Language="C#" MasterPageFile="~/Views/Shared/Site1.Master" Inherits="System.Web.Mvc.ViewPage<WebiDEAL.Models.ClsReturn>" %>
<asp:Content ID="Content1" ContentPlaceHolderID="head" runat="server"><title>Edit Return</title></asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2>Edit Return</h2>
    <% Html.RenderPartial("ReturnForm", Model); %>
</asp:Content>
