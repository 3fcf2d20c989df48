<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="HangHoaTon.aspx.cs" Inherits="NhaHang.HangTon.HangHoaTon" %>
<!DOCTYPE html><html><head runat="server"><meta charset="utf-8"/><title>Hàng tồn</title></head><body><form id="form1" runat="server">
Từ <dx:ASPxDateEdit ID="dTuNgay" runat="server"/> đến <dx:ASPxDateEdit ID="dDenNgay" runat="server"/> <dx:ASPxButton ID="bnXem" runat="server" Text="Xem" OnClick="bnXem_Click"/>
<dx:ASPxGridView ID="gvHangTon" runat="server"/>
</form></body></html>
