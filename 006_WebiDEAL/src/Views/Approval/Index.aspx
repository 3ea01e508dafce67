<%@ Page Title="Approval" Language="C#" MasterPageFile="~/Views/Shared/Site1.Master" Inherits="System.Web.Mvc.ViewPage<WebiDEAL.Models.ClsInstanceLogListModel>" %>
<asp:Content ID="Content1" ContentPlaceHolderID="head" runat="server"><title>Approval</title></asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2>Instances waiting for approval</h2>
    <table id="tblApproval" border="1" cellpadding="3">
        <tr><th>Return</th><th>Created</th><th>Reporting Date</th><th>Status</th><th>User</th><th>Instance</th><th>Rendered Excel</th><th>Comment</th><th>Rejection Comment</th><th></th></tr>
        <% foreach (var item in Model.PropPubEnInstanceLogMod) { %>
        <tr>
            <td><%: item.FormId %></td>
            <td><%: item.DTC.ToString("dd-MMM-yyyy hh:mm:ss tt") %></td>
            <td><%: item.ReportingDate.ToString("dd-MMM-yyyy") %></td>
            <td><%: item.Status == 9 ? "Rejected" : item.Status.ToString() %></td>
            <td><%: item.UserId %></td>
            <td><a href="<%: Url.Content("~/Audit/Get/" + Url.Encode(item.InstanceDocPath ?? "")) %>?InstanceName=N<%: item.FormId %>"><%: item.InstanceDocPath %></a></td>
            <td><% if (!String.IsNullOrEmpty(item.RenderedExcelDocPath)) { %><a href="<%: Url.Content("~/Renderer/Get/" + item.FormId) %>?ExcelName=<%: Url.Encode(item.RenderedExcelDocPath) %>"><%: item.RenderedExcelDocPath %></a><% } %></td>
            <td><%: item.Comment %></td>
            <td><%: item.RejectionComment %></td>
            <td><input type="button" class="btnApprove" value="Approve" data-form="<%: item.FormId %>" data-inst="<%: item.InstanceDocPath %>" />
                <input type="text" class="txtComment" /> <input type="button" class="btnReject" value="Reject" data-form="<%: item.FormId %>" data-inst="<%: item.InstanceDocPath %>" /></td>
        </tr>
        <% } %>
    </table>
    <script type="text/javascript">
        $(document).ready(function () {
            function done(res) { if (res[0]) window.location.reload(); else alert(res[1]); }
            $(".btnApprove").click(function () {
                $.getJSON('<%= Url.Action("ChangeApprovalStatus", "Approval") %>', { FormId: $(this).attr("data-form"), InstName: $(this).attr("data-inst") }, done);
            });
            $(".btnReject").click(function () {
                var comment = $(this).closest("td").find(".txtComment").val();
                if (!comment) { alert("Give the reason for the rejection"); return; }
                $.getJSON('<%= Url.Action("ChangeRejectionStatus", "Approval") %>', { FormId: $(this).attr("data-form"), InstName: $(this).attr("data-inst"), Comment: comment }, done);
            });
        });
    </script>
</asp:Content>
