<%@ Page Title="Edit Provider" Language="C#" MasterPageFile="~/Views/Shared/Site1.Master" Inherits="System.Web.Mvc.ViewPage<WebiDEAL.Models.ClsProviderModel>" %>
<asp:Content ID="Content1" ContentPlaceHolderID="head" runat="server"><title>Edit Provider</title></asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2>Edit Provider</h2>
    <% using (Html.BeginForm("Edit", "Provider", new { ProviderId = Model.PropPubIntProviderId })) { %>
    <%: Html.ValidationSummary(true) %>
    <%: Html.HiddenFor(m => m.PropPubIntProviderId) %>
    <p>Provider Name: <%: Html.TextBoxFor(m => m.PropPubStrProviderName) %> <%: Html.ValidationMessageFor(m => m.PropPubStrProviderName) %></p>
    <p>Provider Type: <%: Html.DropDownListFor(m => m.PropPubStrProviderType, Model.PropPubEnProviderType) %></p>
    <p>Connection String: <%: Html.TextBoxFor(m => m.PropPubStrConnectionString, new { size = 80 }) %>
       <input type="button" id="btnTestConnection" value="Test Connection" /> <span id="spnTestConnection"></span></p>
    <p>Is Active: <%: Html.CheckBoxFor(m => m.PropPubBoolIsActive) %></p>
    <input type="submit" value="Save" /> <%: Html.ActionLink("Back to List", "Index", "Provider") %>
    <% } %>
    <script type="text/javascript">
        $(document).ready(function () {
            $("#btnTestConnection").click(function () {
                $.getJSON('<%= Url.Action("TestConnection", "Provider") %>',
                    { ConnStr: $("#PropPubStrConnectionString").val(), DBProvider: $("#PropPubStrProviderType").val() },
                    function (res) { $("#spnTestConnection").text(res === true ? "Connection Successful" : (res === false ? "Connection Failed" : res)); });
            });
        });
    </script>
</asp:Content>
