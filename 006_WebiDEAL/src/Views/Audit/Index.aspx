<%@ Page Title="Audit" Language="C#" MasterPageFile="~/Views/Shared/Site1.Master" Inherits="System.Web.Mvc.ViewPage<WebiDEAL.Models.ClsAudit>" %>
<asp:Content ID="Content1" ContentPlaceHolderID="head" runat="server"><title>Audit</title></asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2>Audit and Error Logs</h2>
    <p>
        <a href="#" class="lnkTab" data-tab="1">Instance Log</a> |
        <a href="#" class="lnkTab" data-tab="2">Audit Trail</a> |
        <a href="#" class="lnkTab" data-tab="3">Error Log</a> |
        <a href="#" class="lnkTab" data-tab="4">Awaiting Approval</a>
    </p>
    <input type="hidden" id="hdnSelTab" value="<%: Model.PropPubIntSelectedTab %>" />
    <input type="hidden" id="hdnLinkId" value="<%: Model.PropPubIntLinkId %>" />
    <p>
        From <input type="text" id="txtFromDate" value="<%: DateTime.Today.AddDays(-30).ToString("yyyy-MM-dd") %>" size="10" />
        To <input type="text" id="txtToDate" value="<%: DateTime.Today.ToString("yyyy-MM-dd") %>" size="10" /> (yyyy-mm-dd)
        <% if (Model.IsApproval) { %>
        User <%: Html.DropDownList("ddlUser", Model.PropPubEnSelItmUsers, "All") %>
        <% } %>
    </p>
    <div id="tab1" class="tab">
        <p>Return <%: Html.DropDownList("ddlForm", Model.PropPubEnSelItmForms, "All") %> <input type="button" id="btnInstance" value="Search" /></p>
        <table id="tblInstance" border="1" cellpadding="3"></table>
    </div>
    <div id="tab2" class="tab">
        <p>Screen <%: Html.DropDownList("ddlOption", Model.PropPubEnSelItmOptions, "All") %>
           Type <%: Html.DropDownList("ddlAuditType", Model.PropPubEnSelItmAuditTypes, "All") %>
           <input type="button" id="btnDML" value="Search" /></p>
        <table id="tblDML" border="1" cellpadding="3"></table>
    </div>
    <div id="tab3" class="tab">
        <p><input type="button" id="btnError" value="Search" /></p>
        <table id="tblError" border="1" cellpadding="3"></table>
    </div>
    <div id="tab4" class="tab">
        <table id="tblApproval" border="1" cellpadding="3"></table>
    </div>
    <script type="text/javascript">
        function fmtDate(s) {
            if (s == null) return "";
            var d = new Date(parseInt(s.replace(/\D/g, ""), 10));
            return d.getFullYear() + "-" + ("0" + (d.getMonth() + 1)).slice(-2) + "-" + ("0" + d.getDate()).slice(-2) + " " + ("0" + d.getHours()).slice(-2) + ":" + ("0" + d.getMinutes()).slice(-2) + ":" + ("0" + d.getSeconds()).slice(-2);
        }
        function txt(s) { return $("<div/>").text(s == null ? "" : String(s)).html(); }
        function dl(name, kind, formId) {
            if (!name) return "";
            return '<a href="<%= Url.Content("~/Audit/Get/") %>' + encodeURIComponent(name) + '?InstanceName=' + kind + formId + '">' + txt(name) + '</a>';
        }
        function instanceRows(tbl, res) {
            var t = $(tbl).empty().append("<tr><th>Return</th><th>Created</th><th>Reporting Date</th><th>Status</th><th>User</th><th>Instance</th><th>Encrypted</th><th>Errors</th><th>Comment</th></tr>");
            if (!res[0]) { t.append("<tr><td colspan='9'>" + txt(res[1]) + "</td></tr>"); return; }
            $.each(res[1], function (i, r) {
                t.append("<tr><td>" + txt(r.PropPubOptionName || r.FormId) + "</td><td>" + fmtDate(r.DTC) + "</td><td>" + fmtDate(r.ReportingDate).substring(0, 10) + "</td><td>" + r.Status + "</td><td>" + txt(r.UserId) +
                    "</td><td>" + dl(r.InstanceDocPath, "N", r.FormId) + "</td><td>" + dl(r.EncryptedDocPath, "E", r.FormId) + "</td><td>" + dl(r.ErrorDocPath, "T", r.FormId) + "</td><td>" + txt(r.Comment) + "</td></tr>");
            });
        }
        function dmlRows(res) {
            var t = $("#tblDML").empty().append("<tr><th>Screen</th><th>Date</th><th>Type</th><th>User</th><th>Remark</th></tr>");
            if (!res[0]) { t.append("<tr><td colspan='5'>" + txt(res[1]) + "</td></tr>"); return; }
            $.each(res[1], function (i, r) {
                t.append("<tr><td>" + txt(r.PropPubOptionName) + "</td><td>" + fmtDate(r.PropPubDTC) + "</td><td>" + txt(r.PropPubStrAuditType) + "</td><td>" + txt(r.PropPubIntUserId) + "</td><td>" + txt(r.PropPubStrRemark) + "</td></tr>");
            });
        }
        function errorRows(res) {
            var t = $("#tblError").empty().append("<tr><th>Screen</th><th>Date</th><th>User</th><th>Remark</th><th>Error</th></tr>");
            if (!res[0]) { t.append("<tr><td colspan='5'>" + txt(res[1]) + "</td></tr>"); return; }
            $.each(res[1], function (i, r) {
                t.append("<tr><td>" + txt(r.PropPubOptionName) + "</td><td>" + fmtDate(r.AuditDateTime) + "</td><td>" + txt(r.UserId) + "</td><td>" + txt(r.Remark) + "</td><td>" + txt(r.SystemErrorMassege) + "</td></tr>");
            });
        }
        function filter(mode) {
            return { PropPubAuditMode: mode, PropPubIntUserId: $("#ddlUser").val() || null, ProPubDTFromDate: $("#txtFromDate").val(), ProPubDTToDate: $("#txtToDate").val(),
                     PropPubIntId: $("#ddlForm").val() || null, PropPubStrOptionId: $("#ddlOption").val(), PropPubStrAuditType: $("#ddlAuditType").val() };
        }
        function showTab(n) { $(".tab").hide(); $("#tab" + n).show(); }
        $(document).ready(function () {
            $.ajaxSetup({ cache: false });
            $(".lnkTab").click(function () { showTab($(this).attr("data-tab")); return false; });
            if ($("#hdnLinkId").val() != "0") $("#ddlForm").val($("#hdnLinkId").val());
            showTab($("#hdnSelTab").val());
            $.getJSON('<%= Url.Action("BindDataGridForInstance", "Audit") %>', function (res) { instanceRows("#tblInstance", res); });
            $.getJSON('<%= Url.Action("BindDataGridForDML", "Audit") %>', dmlRows);
            $.getJSON('<%= Url.Action("BindDataGridForApproval", "Audit") %>', function (res) { instanceRows("#tblApproval", res); });
            $("#btnInstance").click(function () { $.getJSON('<%= Url.Action("BindDataGrid", "Audit") %>', filter("Instance"), function (res) { instanceRows("#tblInstance", res); }); });
            $("#btnDML").click(function () { $.getJSON('<%= Url.Action("BindDataGrid", "Audit") %>', filter("DML"), dmlRows); });
            $("#btnError").click(function () { $.getJSON('<%= Url.Action("BindDataGrid", "Audit") %>', filter("Error"), errorRows); });
        });
    </script>
</asp:Content>
