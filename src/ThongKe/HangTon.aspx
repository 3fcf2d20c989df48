<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="HangTon.aspx.cs" Inherits="NhaHang.ThongKe.HangTon" %>
<!DOCTYPE html><html><head runat="server"><meta charset="utf-8"/><title>Tồn kho</title></head><body><form id="form1" runat="server">
<dx:ASPxRoundPanel ID="ASPxRoundPanel1" runat="server"><PanelCollection><dx:PanelContent runat="server">
<ls:LinqDataSource ID="lqHangTon" runat="server" ContextTypeName="NhaHangSql.DanhMucDataContext" TableName="HangTon_dms" OrderBy="TenMonAn"/>
<dx:ASPxGridView ID="gvTonKho" runat="server" DataSourceID="lqHangTon" OnProcessColumnAutoFilter="gvTonKho_ProcessColumnAutoFilter"><Settings ShowFilterRow="true"/></dx:ASPxGridView>
</dx:PanelContent></PanelCollection></dx:ASPxRoundPanel>
</form></body></html>
