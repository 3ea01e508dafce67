<%@ Page Title="Create Role" Language="C#" MasterPageFile="~/Views/Shared/Site1.Master" Inherits="System.Web.Mvc.ViewPage<WebiDEAL.Models.ClsSecuirityShellModel>" %>
<%@ Import Namespace="System.Linq" %>
<asp:Content ID="Content1" ContentPlaceHolderID="head" runat="server"><title>Create Role</title></asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2>Create Role</h2>
    <% using (Html.BeginForm("Create", "SecurityMap")) { %>
    <%: Html.ValidationSummary(true) %>
    <%: Html.Hidden("PropPubIntRoleId", 0) %>
    <p><%: Html.LabelFor(m => m.PropPubStrRoleStrName) %> <%: Html.TextBoxFor(m => m.PropPubStrRoleStrName, new { required = "required" }) %> <%: Html.ValidationMessageFor(m => m.PropPubStrRoleStrName) %></p>
    <p><%: Html.LabelFor(m => m.PropPubBoolIsActive) %> <%: Html.CheckBox("PropPubBoolIsActive", true) %></p>
    <table id="tblRights" border="1" cellpadding="3">
        <tr><th>Option</th><th>New</th><th>Edit</th><th>View</th><th>Approve</th></tr>
        <% int i = 0;
           foreach (var opt in Model.PropPubEnAllOptions) {
               var acc = Model.PropPubEnRoleAccess == null ? null : Model.PropPubEnRoleAccess.FirstOrDefault(a => a.PropPubStrOptionId == opt.OptionId);
               string pre = "PropPubEnRoleAccess[" + i + "]."; %>
        <tr>
            <td><%: opt.OptionName %><input type="hidden" name="<%= pre %>PropPubStrOptionId" value="<%: opt.OptionId %>" /></td>
            <td><% if (opt.CanNew) { %><input type="checkbox" name="<%= pre %>PropPubIntHasNew" value="true" <%= acc != null && acc.PropPubIntHasNew ? "checked=\"checked\"" : "" %> /><% } %></td>
            <td><% if (opt.CanEdit) { %><input type="checkbox" name="<%= pre %>PropPubIntHasEdit" value="true" <%= acc != null && acc.PropPubIntHasEdit ? "checked=\"checked\"" : "" %> /><% } %></td>
            <td><% if (opt.CanView) { %><input type="checkbox" name="<%= pre %>PropPubIntHasView" value="true" <%= acc != null && acc.PropPubIntHasView ? "checked=\"checked\"" : "" %> /><% } %></td>
            <td><% if (opt.CanApprove) { %><input type="checkbox" name="<%= pre %>PropPubIntHasApprove" value="true" <%= acc != null && acc.PropPubIntHasApprove ? "checked=\"checked\"" : "" %> /><% } %></td>
        </tr>
        <% i++; } %>
    </table>
    <input type="submit" value="Save" /> <%: Html.ActionLink("Back to List", "Index", "SecurityMap") %>
    <% } %>
</asp:Content>
