<%@ Page Language="C#" Inherits="NhaHang.KeToan.InPhieuThuNganTam" %>
<!DOCTYPE html><html><head runat="server"><meta charset="utf-8"/><title>In phiếu</title></head><body><form id="form1" runat="server"></form></body></html>
