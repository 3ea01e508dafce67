<%@ Page Title="Forgot Password" Language="C#" MasterPageFile="~/Views/Shared/Site1.Master" Inherits="System.Web.Mvc.ViewPage<WebiDEAL.Models.ClsForgotPasswordModel>" %>
<asp:Content ID="Content1" ContentPlaceHolderID="head" runat="server"><title>Forgot Password</title></asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2>Forgot Password</h2>
    <% using (Html.BeginForm("ForgotPassword", "User")) { %>
    <%: Html.ValidationSummary(true) %>
    <table>
        <tr><td><%: Html.LabelFor(m => m.loginId) %></td><td><%: Html.TextBoxFor(m => m.loginId) %></td></tr>
        <tr><td><label for="PropPubIntQuestionId">Question</label></td><td><%: Html.DropDownListFor(m => m.PropPubIntQuestionId, Model.PropPubEnClsQuestionModel) %></td></tr>
        <tr><td><%: Html.LabelFor(m => m.PropPubStrAnswer) %></td><td><%: Html.TextBoxFor(m => m.PropPubStrAnswer) %></td></tr>
    </table>
    <input type="submit" value="Submit" />
    <% } %>
    <p>No security question set? <a href="#" id="lnkReqAdmin">Ask the administrator to reset the password</a> of the Login Id above. <span id="spnReq"></span></p>
    <p><%: Html.ActionLink("Back to Login", "Login", "Login") %></p>
    <script type="text/javascript">
        $(document).ready(function () {
            $("#lnkReqAdmin").click(function () {
                if ($("#loginId").val() == "") { $("#spnReq").text("Enter your Login Id first."); return false; }
                $.getJSON('<%= Url.Action("SetRequestToAdmin", "User") %>', { loginId: $("#loginId").val() }, function (ok) {
                    $("#spnReq").text(ok ? "Request sent to the administrator." : "Request failed.");
                });
                return false;
            });
        });
    </script>
</asp:Content>
