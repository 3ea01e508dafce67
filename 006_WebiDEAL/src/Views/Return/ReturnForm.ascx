<%@ Control Language="C#" Inherits="System.Web.Mvc.ViewUserControl<WebiDEAL.Models.ClsReturn>" %>
<%-- The form of Create and Edit. Each button posts its mode as PropPubStrPostBackMode; the Id is written from the model, since a save gives a new return its Id. --%>
<% using (Html.BeginForm(ViewContext.RouteData.GetRequiredString("action"), "Return", FormMethod.Post, new { enctype = "multipart/form-data", id = "frmReturn" })) { %>
<%: Html.ValidationSummary(true) %>
<input type="hidden" id="PropPubIntId" name="PropPubIntId" value="<%: Model.PropPubIntId %>" />
<table>
    <tr><td>Return Name</td><td><%: Html.TextBox("PropPubStrName", Model.PropPubStrName) %> <%: Html.ValidationMessage("PropPubStrName") %></td></tr>
    <tr><td>Instance Namespaces</td><td><%: Html.TextBox("PropPubStrInstanceNameSpace", Model.PropPubStrInstanceNameSpace ?? "", new { size = 80 }) %></td></tr>
    <tr><td>Taxonomy Namespaces</td><td><%: Html.TextBox("PropPubStrTaxonomyNameSpace", Model.PropPubStrTaxonomyNameSpace ?? "", new { size = 80 }) %></td></tr>
    <tr><td>Version</td><td><%: Html.TextBox("PropPubStrVersion", Model.PropPubStrVersion ?? "") %></td></tr>
    <tr><td>Schema Href</td><td><%: Html.TextBox("PropPubStrHref", Model.PropPubStrHref ?? "", new { size = 80 }) %></td></tr>
    <tr><td>Period</td><td><select id="PropPubIntPeriodId" name="PropPubIntPeriodId">
        <% foreach (var p in Model.PropPubLstPeriod ?? new List<SelectListItem>()) { %><option value="<%: p.Value %>"<%= p.Value == Model.PropPubIntPeriodId.ToString() ? " selected=\"selected\"" : "" %>><%: p.Text %></option><% } %>
    </select></td></tr>
    <tr><td>Is Active</td><td><%: Html.CheckBox("PropPubBoolIsActive", Model.PropPubBoolIsActive) %></td></tr>
    <tr><td>Validate Instance</td><td><%: Html.CheckBox("PropPubBoolIsValidated", Model.PropPubBoolIsValidated) %></td></tr>
    <tr><td>Encrypt Instance</td><td><%: Html.CheckBox("PropPubBoolIsEncryptionReq", Model.PropPubBoolIsEncryptionReq) %></td></tr>
</table>
<% if (Model.PropPubIntId != 0) { %>
<h3>Taxonomy</h3>
<table>
    <tr><td>Taxonomy zip</td><td><input type="file" id="PropPubStrTaxonomyPath" name="PropPubStrTaxonomyPath" /> <button type="submit" name="PropPubStrPostBackMode" value="UPLOAD">Upload</button></td></tr>
    <% if (Model.PropPubXsdFiles != null || !string.IsNullOrEmpty(Model.PropPubStrXSDPath)) { %>
    <tr><td>Entry schema</td><td><select id="PropPubStrXSDPath" name="PropPubStrXSDPath">
        <% if (Model.PropPubXsdFiles == null) { %><option selected="selected"><%: Model.PropPubStrXSDPath %></option><% } else { foreach (var x in Model.PropPubXsdFiles) { %><option value="<%: x.Value %>"><%: x.Text %></option><% } } %>
    </select></td></tr>
    <% } %>
    <tr><td>Load layouts from</td><td><select id="PropPubStrPriDimDomLoadCriteria" name="PropPubStrPriDimDomLoadCriteria">
        <option value="PRESENTATION">Presentation linkbase</option><option value="DEFINITION">Definition linkbase</option><option value="TABLE">Table linkbase</option>
    </select> <input type="checkbox" id="BoolIsIncludeDomMem" name="BoolIsIncludeDomMem" value="true" /><label for="BoolIsIncludeDomMem">Include domain members</label></td></tr>
    <tr><td>Table linkbase</td><td><input type="file" id="StrTLBPath" name="StrTLBPath" /></td></tr>
    <tr><td>Table label linkbase</td><td><input type="file" id="StrTLBGLPath" name="StrTLBGLPath" /></td></tr>
</table>
<% } %>
<input type="hidden" name="BoolIsIncludeDomMem" value="false" />
<% if (Model.PropPubLstPreLnkBase != null) { int i = 0; %>
<h3>Layouts</h3>
<table id="tblPreLnkBases" border="1" cellpadding="3">
    <tr><th>Id</th><th>Name</th><th>Role</th><th>Selected</th><th>Column mapping</th><th></th></tr>
    <% foreach (var plb in Model.PropPubLstPreLnkBase) { %>
    <tr>
        <td><%: plb.PropPubIntId %><input type="hidden" name="PropPubLstPreLnkBase[<%= i %>].PropPubIntId" value="<%: plb.PropPubIntId %>" /></td>
        <td><%: plb.PropPubStrName %></td>
        <td><%: plb.PropPubStrRoleURI %></td>
        <td><%: Html.CheckBox("PropPubLstPreLnkBase[" + i + "].PropPubBoolIsSelected", plb.PropPubBoolIsSelected) %></td>
        <td><%: Html.CheckBox("PropPubLstPreLnkBase[" + i + "].PropPubBoolIsClmnMap", plb.PropPubBoolIsClmnMap) %></td>
        <td><%: Html.ActionLink("Split", "Split", "Return", new { ReturnId = Model.PropPubIntId, PreLinkBase = plb.PropPubStrRoleURI }, null) %>
            <%: Html.ActionLink("Alternate Text", "AlternateText", "Return", new { IntReturnId = Model.PropPubIntId, IntPreLnkBaseId = plb.PropPubIntId }, null) %>
            <a href="#" class="lnkCopy" data-role="<%: plb.PropPubStrRoleURI %>">Copy</a>
            <a href="#" class="lnkRename" data-role="<%: plb.PropPubStrRoleURI %>">Rename</a></td>
    </tr>
    <% i++; } %>
</table>
<% } %>
<p><button type="submit" name="PropPubStrPostBackMode" value="SAVE">Save</button>
<% if (Model.PropPubIntId != 0) { %><button type="submit" name="PropPubStrPostBackMode" value="RESETTAX">Reset Taxonomy</button><% } %>
<%: Html.ActionLink("Back to List", "Index", "Return") %></p>
<% } %>
<script type="text/javascript">
    $(document).ready(function () {
        $(".lnkCopy, .lnkRename").click(function () {
            var name = prompt("New layout name:");
            if (!name) return false;
            var action = $(this).hasClass("lnkCopy") ? "FunPubCopyPreLnkBase" : "FunPubRenamePreLnkBase";
            $.getJSON('<%= Url.Content("~/Return/") %>' + action, { ReturnId: $("#PropPubIntId").val(), PreLinkBase: $(this).attr("data-role"), NewPreLnkName: name }, function (res) {
                if (res[0]) location.href = '<%= Url.Action("Edit", "Return") %>?PropPubIntId=' + $("#PropPubIntId").val(); else alert(res[1]);
            });
            return false;
        });
    });
</script>
