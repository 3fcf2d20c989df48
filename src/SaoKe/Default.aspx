<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Default.aspx.cs" Inherits="NhaHang.SaoKe.Default" %>
<!DOCTYPE html><html><head runat="server"><meta charset="utf-8"/><title>Sao kê</title></head><body><form id="form1" runat="server">
<dx:ASPxRoundPanel ID="ASPxRoundPanel1" runat="server"><PanelCollection><dx:PanelContent ID="PanelContent1" runat="server">
Từ <dx:ASPxDateEdit ID="dTuNgay" runat="server"/> đến <dx:ASPxDateEdit ID="dDenNgay" runat="server"/> <dx:ASPxButton ID="bnXem" runat="server" Text="Xem" OnClick="bnXem_Click"/><dx:ASPxButton ID="bnIn" runat="server" Text="In" OnClick="bnIn_Click"/>
<br/>Tồn đầu: <dx:ASPxLabel ID="lbTonDau" runat="server"/> Tồn cuối: <dx:ASPxLabel ID="lbTonCuoi" runat="server"/>
<dx:ASPxGridView ID="gvSaoKeTien" runat="server" OnProcessColumnAutoFilter="gvSaoKeTien_ProcessColumnAutoFilter" OnCustomColumnDisplayText="gvSaoKeTien_CustomColumnDisplayText"><Settings ShowFilterRow="true"/></dx:ASPxGridView>
</dx:PanelContent></PanelCollection></dx:ASPxRoundPanel>
</form></body></html>
