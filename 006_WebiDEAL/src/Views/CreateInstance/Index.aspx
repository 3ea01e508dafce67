<%@ Page Title="Create Instance" Language="C#" MasterPageFile="~/Views/Shared/Site1.Master" Inherits="System.Web.Mvc.ViewPage<WebiDEAL.Models.ClsInstanceLog>" %>
<asp:Content ID="Content1" ContentPlaceHolderID="head" runat="server"><title>Create Instance</title></asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2>Create Instance</h2>
    <% if (Model == null) { %><p>The returns could not be listed; see the error log.</p><% } else { %>
    <% using (Html.BeginForm("Index", "CreateInstance", FormMethod.Post, new { enctype = "multipart/form-data", id = "frmUpload" })) { %>
    <p>Return: <%: Html.DropDownList("DDLFormId", Model.PropPubEnForms, "-- Select --") %>
       Reporting Date: <input type="text" id="ParamDTRptDate" name="ParamDTRptDate" value="<%: Model.ReportingDate == DateTime.MinValue ? "" : Model.ReportingDate.ToString("dd-MMM-yyyy") %>" /> (dd-MMM-yyyy)
       <%: Html.ValidationMessage("ReportingDate") %></p>
    <p>Input Excel (.xlsx): <input type="file" id="uploadFile" name="uploadFile" /> <input type="submit" value="Upload Excel" />
       <%: Html.ValidationMessage("PropPubBoolFileUpload") %></p>
    <% } %>
    <div id="divMetadata"></div>
    <p><label><input type="checkbox" id="PropPubBoolIsExtract" checked="checked" /> Extract data through the active queries</label>
       <label><input type="checkbox" id="PropPubBoolIsInstance" checked="checked" /> Create the XBRL instance</label></p>
    <table id="tblParams">
        <tr><th>Parameter</th><th>Value</th></tr>
        <tr><td><input type="text" class="paramKey" /></td><td><input type="text" class="paramValue" /></td></tr>
        <tr><td><input type="text" class="paramKey" /></td><td><input type="text" class="paramValue" /></td></tr>
    </table>
    <p><input type="button" id="btnCreateInstance" value="Create Instance" /> <input type="button" id="btnRefreshStatus" value="Refresh Status" disabled="disabled" /></p>
    <table id="tblStatus" border="1" cellpadding="3">
        <tr><th>Created</th><th>Reporting Date</th><th>Status</th><th>Instance</th><th>Encrypted</th><th>Error</th><th>Rendered Excel</th><th>Comment</th></tr>
    </table>
    <script type="text/javascript">
        $(document).ready(function () {
            var statusNames = { 1: "Staging created", 2: "Staging started", 3: "Staging failed", 4: "Creating instance", 5: "Instance failed", 6: "Instance created",
                7: "Encrypted", 8: "Validation failed", 9: "Rejected", 10: "Render failed", 11: "Rendered", 12: "Approved" };
            var lastLog = null;
            function jsonDate(d) { return new Date(parseInt(d.substr(6))); }
            function pad(n) { return n < 10 ? "0" + n : "" + n; }
            function showLog(log) {
                lastLog = log;
                $("#btnRefreshStatus").prop("disabled", false);
                var dtc = jsonDate(log.DTC), rd = jsonDate(log.ReportingDate);
                var tr = $("<tr/>");
                tr.append($("<td/>").text(dtc.toLocaleString())).append($("<td/>").text(rd.toDateString()))
                  .append($("<td class='status'/>").text(log.Status + " " + (statusNames[log.Status] || "")));
                tr.append($("<td/>").append(log.InstanceDocPath ? $("<a/>").text(log.InstanceDocPath).attr("href", '<%= Url.Content("~/Audit/Get/") %>' + encodeURIComponent(log.InstanceDocPath) + '?InstanceName=N' + log.FormId) : ""));
                tr.append($("<td/>").append(log.EncryptedDocPath ? $("<a/>").text(log.EncryptedDocPath).attr("href", '<%= Url.Content("~/Audit/Get/") %>' + encodeURIComponent(log.EncryptedDocPath) + '?InstanceName=E' + log.FormId) : ""));
                tr.append($("<td/>").append(log.ErrorDocPath ? $("<a/>").text(log.ErrorDocPath).attr("href", '<%= Url.Content("~/Audit/Get/") %>' + encodeURIComponent(log.ErrorDocPath) + '?InstanceName=T' + log.FormId) : ""));
                tr.append($("<td/>").append(log.RenderedExcelDocPath ? $("<a/>").text(log.RenderedExcelDocPath).attr("href", '<%= Url.Content("~/Renderer/Get/") %>' + log.FormId + '?ExcelName=' + encodeURIComponent(log.RenderedExcelDocPath)) : ""));
                tr.append($("<td/>").text(log.Comment || ""));
                $("#tblStatus tr:gt(0)").remove();
                $("#tblStatus").append(tr);
            }
            $("#DDLFormId").change(function () {
                $("#divMetadata").empty();
                if (!$(this).val()) return;
                $.getJSON('<%= Url.Action("FunPubGetFormMetadata", "CreateInstance") %>', { IntFormId: $(this).val() }, function (res) {
                    if (!res[0]) { $("#divMetadata").text(res[1]); return; }
                    $("#divMetadata").html(res[1].PropPubStrMDContent || "").prepend($("<p/>").text("Version " + res[2].Version + ", bank code " + res[2].BankCode));
                });
            });
            $("#btnCreateInstance").click(function () {
                if (!$("#DDLFormId").val() || !$("#ParamDTRptDate").val()) { alert("Select a return and a reporting date"); return; }
                var data = { DDLFormId: $("#DDLFormId").val(), ParamDTRptDate: $("#ParamDTRptDate").val(),
                    PropPubBoolIsExtract: $("#PropPubBoolIsExtract").prop("checked"), PropPubBoolIsInstance: $("#PropPubBoolIsInstance").prop("checked") };
                var i = 0;
                $("#tblParams tr:gt(0)").each(function () {
                    var key = $(this).find(".paramKey").val();
                    if (!key) return;
                    data["Param[" + i + "].PropPubStrKey"] = key;
                    data["Param[" + i + "].PropPubStrValue"] = $(this).find(".paramValue").val();
                    i++;
                });
                $("#btnCreateInstance").prop("disabled", true);
                $.post('<%= Url.Action("FunPubInsertInstanceLog", "CreateInstance") %>', data, function (res) {
                    $("#btnCreateInstance").prop("disabled", false);
                    if (!res[0]) { alert("The reporting date does not fall on the period of this return"); return; }
                    showLog(res[1]);
                }, "json");
            });
            $("#btnRefreshStatus").click(function () {
                var d = jsonDate(lastLog.DTC);
                var dt = d.getFullYear() + "-" + pad(d.getMonth() + 1) + "-" + pad(d.getDate()) + " " + pad(d.getHours()) + ":" + pad(d.getMinutes()) + ":" + pad(d.getSeconds());
                $.getJSON('<%= Url.Action("FunPubGetInstanceStatus", "CreateInstance") %>', { ParamIntFormId: lastLog.FormId, InstDateTime: dt }, function (res) {
                    if (!res[0]) { alert(res[1]); return; }
                    showLog(res[1]);
                });
            });
        });
    </script>
    <% } %>
</asp:Content>
