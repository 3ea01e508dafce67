<%@ Page Title="Extract Queries" Language="C#" MasterPageFile="~/Views/Shared/Site1.Master" Inherits="System.Web.Mvc.ViewPage<WebiDEAL.Models.ClsReturnPreLnkBase>" %>
<asp:Content ID="Content1" ContentPlaceHolderID="head" runat="server"><title>Extract Queries</title></asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2>Extract Queries</h2>
    <p>Return: <%: Html.DropDownListFor(m => m.PropPubIntId, Model.PropPubEnSelLstItmReturns, "-- Select --") %>
       Layout: <%: Html.DropDownListFor(m => m.PropPubIntPreLnkBaseId, Model.PropPubEnSelLstItmPreLnkBases, "-- Select --") %>
       <% if (Model.PropPubHasNew) { %><a id="lnkCreate" href="#">Create Query</a><% } %></p>
    <table id="tblQueries" border="1" cellpadding="3">
        <tr><th>Query Name</th><th>Provider</th><th>Reporting Date Column</th><th>Is Active</th><th></th></tr>
    </table>
    <script type="text/javascript">
        $(document).ready(function () {
            function loadQueries() {
                $("#tblQueries tr:gt(0)").remove();
                var ret = $("#PropPubIntId").val(), tpl = $("#PropPubIntPreLnkBaseId").val();
                if (!ret || !tpl) return;
                $.getJSON('<%= Url.Action("GetQuerriesByTemplate", "Extract") %>', { PropPubIntId: ret, PropPubIntPreLnkBaseId: tpl }, function (res) {
                    $.each(res || [], function (i, q) {
                        var tr = $("<tr/>");
                        tr.append($("<td/>").text(q.PropPubStrQueryName)).append($("<td/>").text(q.PropPubStrSourceProviderName)).append($("<td/>").text(q.PropPubStrRptDtClmnName));
                        var chk = $("<input type='checkbox' class='chkActive'/>").prop("checked", q.PropPubBoolIsActive).attr("data-id", q.PropPubIntQueryId);
                        tr.append($("<td/>").append(chk));
                        tr.append($("<td/>").append($("<a/>").text("Edit").attr("href", '<%= Url.Action("Edit", "Extract") %>?ReturnId=' + ret + '&QueryId=' + q.PropPubIntQueryId)));
                        $("#tblQueries").append(tr);
                    });
                });
            }
            $("#PropPubIntId").change(function () {
                var sel = $("#PropPubIntPreLnkBaseId");
                sel.find("option:gt(0)").remove();
                $("#tblQueries tr:gt(0)").remove();
                if (!$(this).val()) return;
                $.getJSON('<%= Url.Action("GetTemplatesByForm", "Extract") %>', { PropPubIntId: $(this).val() }, function (res) {
                    $.each(res, function (i, t) { sel.append($("<option/>").val(t.Value).text(t.Text)); });
                });
            });
            $("#PropPubIntPreLnkBaseId").change(loadQueries);
            $("#tblQueries").on("click", ".chkActive", function () {
                $.getJSON('<%= Url.Action("ChangeQueryStatus", "Extract") %>',
                    { PropPubIntReturnId: $("#PropPubIntId").val(), PropPubIntQueryId: $(this).attr("data-id"), PropPubBoolIsActive: $(this).prop("checked") });
            });
            $("#lnkCreate").click(function () {
                var ret = $("#PropPubIntId").val(), tpl = $("#PropPubIntPreLnkBaseId").val();
                if (!ret || !tpl) { alert("Select a return and a layout"); return false; }
                window.location = '<%= Url.Action("Create", "Extract") %>?id1=' + ret + '&id2=' + tpl;
                return false;
            });
            <% if (Model.PropPubBoolIsBack) { %>loadQueries();<% } %>
        });
    </script>
</asp:Content>
