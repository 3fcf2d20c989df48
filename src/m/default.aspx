<%@ Page Language="C#" Inherits="NhaHang.m.Default" %>
<!DOCTYPE html><html><head runat="server"><meta charset="utf-8"/><title>Thu ngân</title></head><body><form id="form1" runat="server"></form></body></html>
