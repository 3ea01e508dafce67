<%@ Page Title="Web Render" Language="C#" MasterPageFile="~/Views/Shared/Site1.Master" Inherits="System.Web.Mvc.ViewPage<WebiDEAL.Models.ClsWebRenderListModel>" %>
<asp:Content ID="Content1" ContentPlaceHolderID="head" runat="server"><title>Web Render</title></asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2>Web Render</h2>
    <% if (Model == null || Model.ObjEnWebRenderMod == null) { %><p>The instances could not be listed; see the error log.</p><% } else { %>
    <table id="tblWebRender" border="1" cellpadding="3">
        <tr><th>Return</th><th>Instance Name</th><th>Instance Date</th><th>Reporting Date</th><th>Status</th><th></th></tr>
        <% foreach (var item in Model.ObjEnWebRenderMod) { %>
        <tr>
            <td><%: item.InstanceID %></td>
            <td><%: item.StrInstanceName %></td>
            <td><%: item.StrInstanceDate.ToString("dd-MMM-yyyy hh:mm:ss tt") %></td>
            <td><%: item.StrReportingDate.ToString("dd-MMM-yyyy") %></td>
            <td><%: item.status %></td>
            <td><a href="<%: Url.Content("~/WebRender/Render/" + Url.Encode(item.StrInstanceName)) %>?id1=<%: item.InstanceID %>">Render</a></td>
        </tr>
        <% } %>
    </table>
    <% } %>
</asp:Content>
