<%@ Page Title="Home" Language="C#" MasterPageFile="~/Views/Shared/Site1.Master" Inherits="System.Web.Mvc.ViewPage<WebiDEAL.Models.ClsHomeModel>" %>
<asp:Content ID="Content1" ContentPlaceHolderID="head" runat="server"><title>Home</title></asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2>Home</h2>
    <% if (Model.PropPubBoolUserMessage) { %>
    <p class="message">You have not set a security question yet: <%: Html.ActionLink("set it with your password", "ChangePassword", "User") %>.</p>
    <% } %>
    <% if (Model.PropPubBoolReqToPass) { %>
    <p class="message">Users have asked for a password reset: <%: Html.ActionLink("see the requests", "ReqForPassword", "User") %>.</p>
    <% } %>
    <% if (Model.PropPubIntUnApproved > 0) { %>
    <p class="message">Instances waiting for approval: <span id="spnUnApproved"><%: Model.PropPubIntUnApproved %></span></p>
    <% } %>

    <h3>Filing calendar</h3>
    <% WeekForMonth cal = Model.PropPubWOMCalender; %>
    <div id="divCalender" data-month="<%: cal.PropPubIntMonth %>" data-year="<%: cal.PropPubIntYear %>">
        <a href="#" id="lnkPrevMonth">&lt;&lt;</a>
        <span id="spnMonthName"><%: cal.PropPubStrMonthName %></span>
        <a href="#" id="lnkNextMonth">&gt;&gt;</a>
        <table id="tblCalender" border="1" cellpadding="3">
            <thead><tr><th>Sun</th><th>Mon</th><th>Tue</th><th>Wed</th><th>Thu</th><th>Fri</th><th>Sat</th></tr></thead>
            <tbody>
            <% foreach (int[] week in cal.PropPubLstWeeks) { %>
                <tr><% foreach (int day in week) { %><td><% if (day > 0) { %><a href="#" class="lnkDay"><%: day %></a><% } %></td><% } %></tr>
            <% } %>
            </tbody>
        </table>
        <div id="divFilingForms"></div>
    </div>

    <h3>Returns</h3>
    <ul id="ulReturns">
        <% foreach (ClsReturn form in Model.PropPubIEForm) { %><li><%: form.PropPubIntId %> - <%: form.PropPubStrName %></li><% } %>
    </ul>

    <h3>Latest instances</h3>
    <table id="tblInstances" border="1" cellpadding="3">
        <tr><th>Return</th><th>Created</th><th>Reporting date</th><th>Status</th><th>User</th></tr>
        <% foreach (ClsInstanceLog log in Model.PropPubIEClsInstanceLog) { %>
        <tr><td><%: log.FormId %></td><td><%: log.DTC.ToString("dd-MMM-yyyy hh:mm:ss tt") %></td><td><%: log.ReportingDate.ToString("dd-MMM-yyyy") %></td><td><%: log.Status %></td><td><%: log.UserId %></td></tr>
        <% } %>
    </table>

    <h3>Latest changes</h3>
    <table id="tblAudits" border="1" cellpadding="3">
        <tr><th>When</th><th>Option</th><th>Type</th><th>User</th><th>Remark</th></tr>
        <% foreach (ClsAudit aud in Model.PropPubIEClsAudit) { %>
        <tr><td><%: aud.PropPubDTC.ToString("dd-MMM-yyyy hh:mm:ss tt") %></td><td><%: aud.PropPubOptionName %></td><td><%: aud.PropPubStrAuditType %></td><td><%: aud.PropPubIntUserId %></td><td><%: aud.PropPubStrRemark %></td></tr>
        <% } %>
    </table>

    <script type="text/javascript">
        $(document).ready(function () {
            var urlCalender = '<%= Url.Action("AsyncUpdateCalender", "Home") %>';
            var urlForms = '<%= Url.Action("GetFilingFormByDate", "Home") %>';
            var div = $("#divCalender");

            function pad(n) { return (n < 10 ? "0" : "") + n; }

            function drawCalender(wom) {
                div.attr("data-month", wom.PropPubIntMonth).attr("data-year", wom.PropPubIntYear);
                $("#spnMonthName").text(wom.PropPubStrMonthName);
                var body = $("#tblCalender tbody").empty();
                $.each(wom.PropPubLstWeeks, function (i, week) {
                    var tr = $("<tr/>");
                    $.each(week, function (j, day) {
                        var td = $("<td/>");
                        if (day > 0) td.append($('<a href="#" class="lnkDay"/>').text(day));
                        tr.append(td);
                    });
                    body.append(tr);
                });
                $("#divFilingForms").empty();
            }

            function moveMonth(step) {
                var month = parseInt(div.attr("data-month"), 10) + step, year = parseInt(div.attr("data-year"), 10);
                if (month < 1) { month = 12; year--; }
                if (month > 12) { month = 1; year++; }
                // getJSON sends X-Requested-With, so the action answers with JSON
                $.getJSON(urlCalender, { month: month, year: year }, drawCalender);
                return false;
            }

            $("#lnkPrevMonth").click(function () { return moveMonth(-1); });
            $("#lnkNextMonth").click(function () { return moveMonth(1); });

            $("#tblCalender").on("click", ".lnkDay", function () {
                var dt = div.attr("data-year") + "-" + pad(parseInt(div.attr("data-month"), 10)) + "-" + pad(parseInt($(this).text(), 10));
                $.getJSON(urlForms, { dt: dt }, function (res) {
                    var out = $("#divFilingForms").empty().append($("<h4/>").text("Returns due on " + dt));
                    if (!res[0]) { out.append($("<p/>").text(res[1])); return; }
                    if (res[1].length == 0) { out.append($("<p/>").text("None")); return; }
                    var ul = $("<ul/>");
                    $.each(res[1], function (i, f) {
                        ul.append($("<li/>").text(f.PropPubStrFormName + (f.PropPubBoolFilingStatus ? " - filed" : " - not filed")));
                    });
                    out.append(ul);
                });
                return false;
            });
        });
    </script>
</asp:Content>
