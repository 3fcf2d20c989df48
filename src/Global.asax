<%@ Application Codebehind="Global.asax.cs" Inherits="NhaHang.Global" Language="C#" %>
