<%@ Page Title="Rendered Returns" Language="C#" MasterPageFile="~/Views/Shared/Site1.Master" Inherits="System.Web.Mvc.ViewPage<WebiDEAL.Models.ClsInstanceLogListModel>" %>
<asp:Content ID="Content1" ContentPlaceHolderID="head" runat="server"><title>Rendered Returns</title></asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2>Rendered Returns</h2>
    <table id="tblRendered" border="1" cellpadding="3">
        <tr><th>Return</th><th>Created</th><th>Reporting Date</th><th>Status</th><th>User</th><th>Rendered Excel</th></tr>
        <% foreach (var item in Model.PropPubEnInstanceLogMod) { %>
        <tr>
            <td><%: item.FormId %></td>
            <td><%: item.DTC.ToString("dd-MMM-yyyy hh:mm:ss tt") %></td>
            <td><%: item.ReportingDate.ToString("dd-MMM-yyyy") %></td>
            <td><%: item.Status %></td>
            <td><%: item.UserId %></td>
            <td><% if (!String.IsNullOrEmpty(item.RenderedExcelDocPath)) { %><a href="<%: Url.Content("~/Renderer/Get/" + item.FormId) %>?ExcelName=<%: Url.Encode(item.RenderedExcelDocPath) %>"><%: item.RenderedExcelDocPath %></a><% } %></td>
        </tr>
        <% } %>
    </table>
</asp:Content>
