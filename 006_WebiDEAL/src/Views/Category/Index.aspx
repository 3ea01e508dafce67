<%@ Page Title="Categories" Language="C#" MasterPageFile="~/Views/Shared/Site1.Master" Inherits="System.Web.Mvc.ViewPage<WebiDEAL.Models.ClsCategoryListModel>" %>
<asp:Content ID="Content1" ContentPlaceHolderID="head" runat="server"><title>Categories</title></asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2>Categories</h2>
    <% if (Model.PropPubHasNew) { %><p><%: Html.ActionLink("Create Category", "Create", "Category") %></p><% } %>
    <table id="tblCategories" border="1" cellpadding="3">
        <tr><th>Category Name</th><th>Is Active</th><th>Returns</th><th></th></tr>
        <% foreach (var item in Model.PropPubEnCategoryMod) { %>
        <tr>
            <td><%: item.PropPubStrName %></td>
            <td><%: item.PropPubBoolIsActive ? "Yes" : "No" %></td>
            <td><a href="#" class="lnkForms" data-id="<%: item.PropPubIntId %>">Show returns</a> <span id="spnForms<%: item.PropPubIntId %>"></span></td>
            <td><% if (Model.PropPubHasEdit) { %><%: Html.ActionLink("Edit", "Edit", "Category", new { id = item.PropPubIntId }, null) %><% } %></td>
        </tr>
        <% } %>
    </table>
    <script type="text/javascript">
        $(document).ready(function () {
            $(".lnkForms").click(function () {
                var id = $(this).attr("data-id");
                $.getJSON('<%= Url.Action("GetFormList", "Category") %>', { CategroyId: id }, function (res) {
                    if (!res[0]) { $("#spnForms" + id).text(res[1]); return; }
                    $("#spnForms" + id).text($.map(res[1], function (f) { return f.PropPubStrName; }).join(", "));
                });
                return false;
            });
        });
    </script>
</asp:Content>
