<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="InSaoKe80.aspx.cs" Inherits="NhaHang.InPhieu.InSaoKe80" %>
<!DOCTYPE html><html><head runat="server"><meta charset="utf-8"/><title>In sao kê</title></head><body><form id="form1" runat="server">
<dxr:ReportToolbar ID="ReportToolbar1" runat="server" ReportViewerID="ReportViewer1"/><dx:ASPxButton ID="bnIn" runat="server" Text="In" OnClick="bnIn_Click"/>
<dxr:ReportViewer ID="ReportViewer1" runat="server" OnUnload="ReportViewer1_Unload"/>
</form></body></html>
