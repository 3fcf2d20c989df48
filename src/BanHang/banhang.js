const $=i=>document.getElementById(i);
const pm=(m,a,f)=>fetch('banhang.aspx/'+m,{method:'POST',headers:{'Content-Type':'application/json'},body:JSON.stringify(a||{})}).then(r=>r.json()).then(r=>f&&f(r.d));
const bao=s=>$('tb').innerText=s;
const ban=()=>$('cbBanAn').value;
const G=()=>$('grv')||$('GridView1');
const sl=c=>c.querySelector('span')||c;
const q=r=>sl(r.cells[2]);
const dong=()=>[...G().rows].filter(r=>r.cells[2]&&r.cells[2].tagName=='TD');
const chon=()=>dong().filter(r=>+q(r).innerText);
const ma=r=>r.cells[0].innerText.trim();
const monGoi=()=>chon().map(r=>ma(r)+'|'+q(r).innerText+'|').join('');
const xoaSL=()=>dong().forEach(r=>q(r).innerText='0');
const ghi=s=>s.replace(/\|/g,' ');
const hien=p=>p.IsVisible()?p.Hide():p.Show();
const bam=e=>e.target.cellIndex==2&&setSL_All(e.target);
function setSL_All(c){let s=sl(c.nodeType?c:$(c)),v=parseInt($('lbSo')?$('lbSo').innerText:1);
v=isNaN(v)?1:v;s.innerText=+s.innerText+($('bot')&&$('bot').checked?-v:v);}
function so(e){let k=e.target.value,l=$('lbSo'),t=l.innerText.replace('-','');
if(k)l.innerText=k=='-'?'-'+t:k=='+'?t:k=='Xóa'?'':l.innerText+k;}
const guiMon=()=>pm('chuyenPhieuKgGhiChu',{monGoi:monGoi(),banId:ban()},d=>{if(!d)xoaSL();bao(d||'Đã gửi món');});
function themGhiChu(){chon().forEach(r=>{let x=$('gvThemBot').insertRow();
[ma(r),r.cells[1].innerText,q(r).innerText,$('txtSMS').value].forEach(v=>x.insertCell().innerText=v);});xoaSL();}
function guiGhiChu(){let m=$('drLoaiThemBot'),rs=[...$('gvThemBot').rows].filter(r=>r.cells[0].tagName=='TD');
let s=m?m.value+'|'+$('drSoThemBot').value+'|'+ghi($('txtSMS').value)+'|':rs.map(r=>r.cells[0].innerText+'|'+r.cells[2].innerText+'|'+ghi(r.cells[3].innerText)+'|').join('');
pm('chuyenPhieuCoGhiChu',{monGoi:s,banId:ban()},d=>{if(!d)m?$('txtSMS').value='':rs.forEach(r=>r.remove());bao(d||'Đã gửi món');});}
function themBot(e){let c=e.target.closest('td');if(c)$('txtSMS').value+=($('drItNhieu').value+' '+c.innerText).trim()+' ';}
const xemPhieu=()=>pm('yeuCauTT',{msBan:ban()},d=>{$('phieu').innerText=d||'Bàn chưa có phiếu';window.ppPhieu&&ppPhieu.Show();});
const goiTT=()=>pm('goiTinhTien',{maban:ban()},d=>bao(d||'Đã gọi tính tiền'));
const inPhieu=()=>pm('inPhieu',{ban:ban()},bao);
const nguon=()=>($('drBanChuyen')||$('cbBanAn')).value;
const chuyenBan=()=>pm('chuyenBan',{banChuyen:nguon(),banNhan:$('drBanNhan').value},d=>bao(d||'Đã chuyển bàn'));
const chuyenMon=()=>pm('chuyenMon',{maMon:monGoi(),BanNguon:nguon(),BanDich:$('drBanNhan').value},d=>{if(!d)xoaSL();bao(d||'Đã chuyển món');});
const guiSMS=()=>pm('sendSMS',{noidung:$('txtSmsThuNgan').value},bao);
const thoat=()=>pm('logoutUS',0,()=>location='../Account/Login.aspx');
const napBan=l=>l&&['cbBanAn','drBanChuyen','drBanNhan'].map($).filter(s=>s).forEach(s=>{let v=s.value;s.innerHTML='';
l.forEach(b=>s.add(new Option(b.TenBan+(b.CoKhach?' *':'')+(b.DaInPhieu?' (đã in)':''),b.BanId)));if(v)s.value=v;if(s.selectedIndex<0)s.selectedIndex=0;});
const yc=l=>{if(l)$('yctt').innerText=l.length?'Gọi tính tiền: '+l.map(b=>b.TenBan).join(', '):'';};
// updateMon: ThemMoi|tên|mã, Xoa|mã, mã|tên.
const capNhatMon=d=>d.split('\n').filter(x=>x).forEach(x=>{let a=x.split('|'),r=dong().find(r=>ma(r)==(a[0]=='Xoa'?a[1]:a[0]));
if(a[0]=='ThemMoi'){r=G().insertRow();r.innerHTML='<td></td><td></td><td>0</td>';r.cells[0].innerText=a[2];r.cells[1].innerText=a[1];if($('grv'))r.cells[2].onclick=()=>setSL_All(r.cells[2]);}
else if(r)a[0]=='Xoa'?r.remove():r.cells[1].innerText=a[1];});
onload=()=>{pm('getBanAnLanDau',0,napBan);pm('getBanYCTT_Pageload',0,yc);
setInterval(()=>{pm('getBanAn',0,napBan);pm('getBanYCTT',0,yc);pm('getThongBao',0,d=>d&&alert(d));pm('updateMon',0,capNhatMon);},5000);};
