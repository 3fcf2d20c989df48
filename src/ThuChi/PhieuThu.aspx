<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="PhieuThu.aspx.cs" Inherits="NhaHang.ThuChi.PhieuThu" %>
<!DOCTYPE html><html><head runat="server"><meta charset="utf-8"/><title>Phiếu thu</title></head><body><form id="form1" runat="server">
<dx:ASPxRoundPanel ID="ASPxRoundPanel1" runat="server"><PanelCollection><dx:PanelContent runat="server">
Số phiếu: <dx:ASPxLabel ID="lbSoPhieuThu" runat="server"/><br/>Loại phiếu: <dx:ASPxDropDownEdit ID="drLoaiPhieu" runat="server"><DropDownWindowTemplate><div onclick="r(event,drLoaiPhieu,drLoaiPhieu_gvLoaiPhieu.cpTenPhieuThu,1)">
<dx:ASPxGridView ID="gvLoaiPhieu" runat="server" DataSourceID="lqLoaiPhieu" KeyFieldName="LoaiPhieuThuId" OnCustomJSProperties="gvLoaiPhieu_CustomJSProperties" OnAfterPerformCallback="gvLoaiPhieu_AfterPerformCallback" OnRowInserting="gvLoaiPhieu_RowInserting"><Columns>
<dx:GridViewCommandColumn ShowNewButton="true"/><dx:GridViewDataTextColumn FieldName="TenPhieuThu" Caption="Loại phiếu"/></Columns></dx:ASPxGridView></div></DropDownWindowTemplate></dx:ASPxDropDownEdit>
<ls:LinqDataSource ID="lqLoaiPhieu" runat="server" ContextTypeName="NhaHangSql.DanhMucDataContext" TableName="LoaiPhieuThu_dms" EnableInsert="true"/>
<!-- #include file="Phieu.inc" -->
</form></body></html>
