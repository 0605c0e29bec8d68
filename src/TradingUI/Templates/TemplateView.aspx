<%@ Page Language="C#" Inherits="TemplateView" %>
<!DOCTYPE html>
<html>
<head><title>Template View</title></head>
<body>
<form id="frmTemplateView" runat="server">
    <input type="hidden" id="hidScripDet" runat="server" />
    <input type="hidden" id="hidProfName" runat="server" />
    <input type="hidden" id="hidProfId" runat="server" />
    <input type="hidden" id="hidTempName" runat="server" />
    <ft:FTReportGridUC ID="gvPreview" runat="server" OngvRowEvent="gvPreview_gvRowEvent" />
    <ft:FTWebButton ID="btnRefresh" runat="server" Text="Refresh" OnClick="btnRefresh_Click" />
</form>
</body>
</html>
