<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ThuChi.aspx.cs" Inherits="NhaHang.ThuChi.ThuChi" %>
<!DOCTYPE html><html><head runat="server"><meta charset="utf-8"/><title>Thu chi</title></head><body><form id="form1" runat="server">
<dx:ASPxRoundPanel ID="ASPxRoundPanel1" runat="server"><PanelCollection><dx:PanelContent runat="server">
<dx:ASPxGridView ID="gvThu" runat="server" DataSourceID="lqThu" OnProcessColumnAutoFilter="gv_ProcessColumnAutoFilter"><Settings ShowFilterRow="true"/><!-- #include file="Cot.inc" --></dx:ASPxGridView>
<ls:LinqDataSource ID="lqThu" runat="server" ContextTypeName="NhaHangSql.ThuChiDataContext" TableName="PhieuThuChi_tcs" Where="Thu == true" OrderBy="SoPhieu desc"/>
</dx:PanelContent></PanelCollection></dx:ASPxRoundPanel>
<dx:ASPxRoundPanel ID="ASPxRoundPanel2" runat="server"><PanelCollection><dx:PanelContent runat="server">
<dx:ASPxGridView ID="ASPxGridView1" runat="server" DataSourceID="lqChi" OnProcessColumnAutoFilter="gv_ProcessColumnAutoFilter"><Settings ShowFilterRow="true"/><!-- #include file="Cot.inc" --></dx:ASPxGridView>
<ls:LinqDataSource ID="lqChi" runat="server" ContextTypeName="NhaHangSql.ThuChiDataContext" TableName="PhieuThuChi_tcs" Where="Thu == false" OrderBy="SoPhieu desc"/>
</dx:PanelContent></PanelCollection></dx:ASPxRoundPanel>
<ls:LinqDataSource ID="lqKhach" runat="server" ContextTypeName="NhaHangSql.DanhMucDataContext" TableName="DMKhachHang_dms"/>
</form></body></html>
