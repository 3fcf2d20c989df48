<%@ Page Language="C#" Inherits="NhaHang.AmThanhTinhTien" %>
<!DOCTYPE html><html><head runat="server"><meta charset="utf-8"/><title>Âm báo</title></head><body><form id="form1" runat="server">
<asp:ScriptManager ID="ScriptManager1" runat="server" EnablePageMethods="true"/>
<script>setInterval(()=>PageMethods.amBao(d=>{if(d!='S')return;let c=new AudioContext(),o=c.createOscillator();o.connect(c.destination);o.start();o.stop(c.currentTime+.4);}),3000);</script>
</form></body></html>
