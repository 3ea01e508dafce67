<%@ Page Title="Create Query" Language="C#" MasterPageFile="~/Views/Shared/Site1.Master" Inherits="System.Web.Mvc.ViewPage<WebiDEAL.Models.ClsExtractModel>" %>
<asp:Content ID="Content1" ContentPlaceHolderID="head" runat="server"><title>Create Query</title></asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2>Create Query</h2>
    <% using (Html.BeginForm()) { %>
    <%: Html.ValidationSummary(true) %>
    <%: Html.HiddenFor(m => m.PropPubIntReturnId) %>
    <%: Html.HiddenFor(m => m.PropPubIntTemplateId) %>
    <p>Query Name: <%: Html.TextBoxFor(m => m.PropPubStrQueryName) %> <%: Html.ValidationMessageFor(m => m.PropPubStrQueryName) %></p>
    <p>Source Provider: <%: Html.DropDownListFor(m => m.PropPubStrSourceProviderId, Model.PropPubEnSeleLstItmSourceProvider, "-- Select --") %></p>
    <div id="divTree"><% if (Model.PropPubEnColLstTblClmn != null) { foreach (var t in Model.PropPubEnColLstTblClmn) { %>
        <ul><li><%: t.Id %><ul><% foreach (var c in t.LstT) { %><li><a href="#" class="lnkClmn"><%: c.Id %></a></li><% } %></ul></li></ul><% } } %></div>
    <p>Query:<br /><%: Html.TextAreaFor(m => m.PropPubStrQuery, 5, 80, null) %><br />
       <input type="button" id="btnRunQuery" value="Run Query" /> <span id="spnQueryMessage"></span></p>
    <table id="tblResult" border="1" cellpadding="3"></table>
    <p>Reporting Date Column: <%: Html.TextBoxFor(m => m.PropPubStrRptDtClmnName) %></p>
    <p>Is Active: <%: Html.CheckBoxFor(m => m.PropPubBoolIsActive) %></p>
    <p>Select a destination column, then click a result column to map it.
       <input type="button" id="btnClearMapping" value="Clear Mapping" /></p>
    <%= Html.MappingGrid(Model.PropPubEnMTDestColmns, m => m.DestColmnName, m => m.MapColmnName) %>
    <input type="submit" id="btnSave" value="Save" /> <%: Html.ActionLink("Back to List", "Index", "Extract") %>
    <% } %>
    <script type="text/javascript">
        $(document).ready(function () {
            function mapColumn(col) {
                $("#TblMap .ClsSelected input[name=MapColmnName]").val(col);
                $("#TblMap .ClsSelected span").text(col);
            }
            $("#PropPubStrSourceProviderId").change(function () {
                $("#divTree").empty();
                if (!$(this).val()) return;
                $.getJSON('<%= Url.Action("GetTbleClmnsByProvider", "Extract") %>', { PropPubStrSourceProviderId: $(this).val() }, function (res) {
                    if (!res[0]) { $("#divTree").text(res[1]); return; }
                    $.each(res[1], function (i, t) {
                        var cols = $("<ul/>");
                        $.each(t.LstT, function (j, c) { cols.append($("<li/>").append($("<a href='#' class='lnkClmn'/>").text(c.Id))); });
                        $("#divTree").append($("<ul/>").append($("<li/>").text(t.Id).append(cols)));
                    });
                });
            });
            $("#divTree").on("click", ".lnkClmn", function () { mapColumn($(this).text()); return false; });
            $("#btnRunQuery").click(function () {
                $("#tblResult").empty();
                $.getJSON('<%= Url.Action("GetQueryResult", "Extract") %>', {
                    PropPubStrQuery: $("#PropPubStrQuery").val(), PropPubStrSourceProviderId: $("#PropPubStrSourceProviderId").val(),
                    PropPubIntReturnId: $("#PropPubIntReturnId").val(), PropPubIntQueryId: $("#PropPubIntQueryId").val() || 0
                }, function (res) {
                    $("#spnQueryMessage").text(res[1] == "1" ? "" : res[1]);
                    if (res[1] != "1") return;
                    var head = $("<tr/>"), group = $("<tr/>");
                    $.each(res[0].ObjPubLstStrClmnNames, function (i, c) {
                        head.append($("<th/>").append($("<a href='#' class='lnkResultClmn'/>").text(c)));
                        var isGroup = res[0].PropPubMapGroups[i].MapColumnIsGroup;
                        var sel = $("<select name='TrChkSelect'/>").append($("<option/>").val(c + "~false").text("No group"))
                            .append($("<option/>").val(c + "~true").text("Group by").prop("selected", isGroup));
                        group.append($("<td/>").append(sel));
                    });
                    $("#tblResult").append(head).append(group);
                    $.each(res[0].ObjPubLstLstStrData, function (i, row) {
                        var tr = $("<tr/>");
                        $.each(row, function (j, v) { tr.append($("<td/>").text(v)); });
                        $("#tblResult").append(tr);
                    });
                    $("#btnSave").prop("disabled", false);
                });
            });
            $("#tblResult").on("click", ".lnkResultClmn", function () { mapColumn($(this).text()); return false; });
            $("#btnClearMapping").click(function () {
                $.getJSON('<%= Url.Action("GetColumnsByTableResult", "Extract") %>', function (res) {
                    $.each(res, function (i, m) { $("#TrMap" + i + " input[name=MapColmnName]").val(m.MapColmnName); $("#TrMap" + i + " span").text(m.MapColmnName); });
                });
            });
            // the groups (TrChkSelect) come with the query's result: run it before saving
            $("#btnSave").prop("disabled", $("select[name=TrChkSelect]").length == 0);
        });
    </script>
</asp:Content>
