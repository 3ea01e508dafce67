<%@ Page Title="Providers" Language="C#" MasterPageFile="~/Views/Shared/Site1.Master" Inherits="System.Web.Mvc.ViewPage<WebiDEAL.Models.ClsProviderListModel>" %>
<asp:Content ID="Content1" ContentPlaceHolderID="head" runat="server"><title>Providers</title></asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2>Providers</h2>
    <% if (Model.PropPubHasNew) { %><p><%: Html.ActionLink("Create Provider", "Create", "Provider") %></p><% } %>
    <table id="tblProviders" border="1" cellpadding="3">
        <tr><th>Provider Name</th><th>Provider Type</th><th>Is Active</th><th></th></tr>
        <% foreach (var item in Model.PropPubEnProviderMod) { %>
        <tr>
            <td><%: item.PropPubStrProviderName %></td>
            <td><%: item.PropPubStrProviderType %></td>
            <td><%: item.PropPubBoolIsActive ? "Yes" : "No" %></td>
            <td><% if (Model.PropPubHasEdit) { %><%: Html.ActionLink("Edit", "Edit", "Provider", new { ProviderId = item.PropPubIntProviderId }, null) %><% } %></td>
        </tr>
        <% } %>
    </table>
</asp:Content>
