<%@ Page Title="Edit Role" Language="C#" MasterPageFile="~/Views/Shared/Site1.Master" Inherits="System.Web.Mvc.ViewPage<WebiDEAL.Models.ClsSecuirityShellModel>" %>
<%@ Import Namespace="System.Linq" %>
<asp:Content ID="Content1" ContentPlaceHolderID="head" runat="server"><title>Edit Role</title></asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2>Edit Role</h2>
    <% using (Html.BeginForm()) { %>
    <%: Html.ValidationSummary(true) %>
    <%: Html.HiddenFor(m => m.PropPubIntRoleId) %>
    <p><%: Html.LabelFor(m => m.PropPubStrRoleStrName) %> <%: Html.TextBoxFor(m => m.PropPubStrRoleStrName, new { required = "required" }) %> <%: Html.ValidationMessageFor(m => m.PropPubStrRoleStrName) %></p>
    <p><%: Html.LabelFor(m => m.PropPubBoolIsActive) %> <%: Html.CheckBoxFor(m => m.PropPubBoolIsActive) %></p>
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
    <script type="text/javascript">
        $(document).ready(function () {
            $("#PropPubBoolIsActive").change(function () {
                var chk = $(this);
                if (chk.is(":checked")) return;
                $.getJSON('<%= Url.Action("GetHasUserByRole", "SecurityMap") %>', { RoleId: $("#PropPubIntRoleId").val() }, function (res) {
                    if (res[0] && !res[1]) {
                        alert("Active users have this role; it cannot be made inactive.");
                        chk.prop("checked", true);
                    }
                });
            });
        });
    </script>
</asp:Content>
