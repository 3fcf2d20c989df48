<%@ Page Language="C#" Inherits="NhaHang.KeToan.PhieuTinhTienRPHD" %>
<!DOCTYPE html><html><head runat="server"><meta charset="utf-8"/><title>Phiếu tính tiền</title></head><body><form id="form1" runat="server">
<dx:ASPxRoundPanel ID="ASPxRoundPanel1" runat="server"><PanelCollection><dx:PanelContent runat="server">
<dx:ASPxButton ID="btIn" runat="server" Text="In" OnClick="btIn_Click"/> <dx:ASPxButton ID="btHoanTat" runat="server" Text="Hoàn tất" OnClick="btHoanTat_Click"/>
<dxr:ReportToolbar ID="ReportToolbar1" runat="server"/><dxr:ReportViewer ID="rpvHD" runat="server" OnUnload="ReportViewer1_Unload"/>
</dx:PanelContent></PanelCollection></dx:ASPxRoundPanel>
</form></body></html>
