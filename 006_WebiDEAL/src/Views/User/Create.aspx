<%@ Page Title="Create User" Language="C#" MasterPageFile="~/Views/Shared/Site1.Master" Inherits="System.Web.Mvc.ViewPage<WebiDEAL.Models.ClsUserModel>" %>
<asp:Content ID="Content1" ContentPlaceHolderID="head" runat="server"><title>Create User</title></asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2>Create User</h2>
    <% using (Html.BeginForm("Create", "User", FormMethod.Post, new { id = "frmUser" })) { %>
    <%: Html.ValidationSummary(true) %>
    <table>
        <tr><td><%: Html.LabelFor(m => m.PropPubStrLoginId) %></td>
            <td><%: Html.TextBoxFor(m => m.PropPubStrLoginId, new { required = "required" }) %> <%: Html.ValidationMessageFor(m => m.PropPubStrLoginId) %> <span id="spnLoginAvail"></span></td></tr>
        <tr><td><%: Html.LabelFor(m => m.PropPubStrName) %></td><td><%: Html.TextBoxFor(m => m.PropPubStrName, new { required = "required" }) %></td></tr>
        <tr><td><%: Html.LabelFor(m => m.PropPubStrEmail) %></td><td><%: Html.TextBoxFor(m => m.PropPubStrEmail, new { required = "required" }) %></td></tr>
        <tr><td><%: Html.LabelFor(m => m.PropPubStrPassword) %></td><td><%: Html.PasswordFor(m => m.PropPubStrPassword, new { required = "required" }) %></td></tr>
        <tr><td><%: Html.LabelFor(m => m.PropPubStrConfirmPassword) %></td><td><%: Html.PasswordFor(m => m.PropPubStrConfirmPassword) %> <span id="spnPwdMatch"></span></td></tr>
        <tr><td><label for="PropPubIntRoleId">Role</label></td><td><%: Html.DropDownListFor(m => m.PropPubIntRoleId, Model.PropPubEnSelLstItmRoles) %></td></tr>
        <tr><td><label for="PropPubIntCategoryId">Category</label></td><td><%: Html.DropDownListFor(m => m.PropPubIntCategoryId, Model.PropPubEnClsCategoryModel) %></td></tr>
        <tr><td><%: Html.LabelFor(m => m.PropPubBoolIsActive) %></td><td><%: Html.CheckBox("PropPubBoolIsActive", true) %></td></tr>
    </table>
    <input type="submit" value="Save" /> <%: Html.ActionLink("Back to List", "Index", "User") %>
    <% } %>
    <script type="text/javascript">
        $(document).ready(function () {
            $("#PropPubStrLoginId").change(function () {
                $.getJSON('<%= Url.Action("CheckLoginAvailability", "User", new { id = -1 }) %>', { LoginId: $(this).val() }, function (taken) {
                    $("#spnLoginAvail").text(taken ? "Already Exists" : "Available");
                });
            });
            $("#frmUser").submit(function () {
                if ($("#PropPubStrPassword").val() != $("#PropPubStrConfirmPassword").val()) {
                    $("#spnPwdMatch").text("Password and Confirm Password doesn't match.");
                    return false;
                }
                return true;
            });
        });
    </script>
</asp:Content>
