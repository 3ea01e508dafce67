<%@ Page Title="Bank Detail" Language="C#" MasterPageFile="~/Views/Shared/Site1.Master" Inherits="System.Web.Mvc.ViewPage<WebiDEAL.Models.ClsBankDetailModel>" %>
<asp:Content ID="Content1" ContentPlaceHolderID="head" runat="server"><title>Bank Detail</title></asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2>Bank Detail</h2>
    <% using (Html.BeginForm("Index", "BankDetail")) { %>
    <p id="pStatus"><%: Model.PropPubStatusMessage %></p>
    <table>
        <tr><td><%: Html.LabelFor(m => m.PropPubStrBankCode) %></td><td><%: Html.TextBoxFor(m => m.PropPubStrBankCode) %> <%: Html.ValidationMessageFor(m => m.PropPubStrBankCode) %></td></tr>
        <tr><td><%: Html.LabelFor(m => m.PropPubStrBankName) %></td><td><%: Html.TextBoxFor(m => m.PropPubStrBankName) %></td></tr>
    </table>
    <% if (Model.PropPubHasEdit) { %><input type="submit" value="Save" /><% } %>
    <% } %>
</asp:Content>
