#!/bin/bash
# Builds the site, serves a copy of it on a fresh database, drives each page with curl and prints "N passed, N failed".
cd "$(dirname "$0")/.."
dotnet build src > /dev/null || { echo "build failed"; exit 1; }
T=$(mktemp -d)
cp -r src "$T/site"
rm -rf "$T/site/App_Data/EvreTix.db" "$T/site/UploadFiles"
DB=$T/site/App_Data/EvreTix.db
sqlite3 "$DB" < src/App_Data/EvreTix.sql
PORT=${PORT:-18080}; B=http://127.0.0.1:$PORT; JAR=$T/jar; OUT=$T/out
./start.sh $PORT "$T/site" > "$T/site.log" 2>&1 &
SITE=$!
trap 'kill $SITE; wait; rm -rf "$T"' EXIT
for i in $(seq 60); do curl -sf -o /dev/null "$B/User/mess.aspx" && break; sleep 1; done

pass=0; fail=0
ok() { if [ "$2" = 0 ]; then pass=$((pass + 1)); else fail=$((fail + 1)); echo "FAIL: $1"; fi; }
has() { grep -qF -- "$2" "$OUT"; ok "$1" $?; }            # the last response holds the text
is() { [ "$2" = "$3" ]; ok "$1 (got '$2')" $?; }
sql() { sqlite3 "$DB" "$1"; }
md5() { printf %s "$1" | md5sum | cut -c1-32; }
login() { rm -f "$JAR"; printf '127.0.0.1\tFALSE\t/\tFALSE\t0\tUserState\tUserName=%s&Password=%s\n' "$1" "$2" > "$JAR"; }
get() { curl -s -i -b "$JAR" -c "$JAR" "$B$1" > "$OUT"; }
hidden() { sed -n "s/.*id=\"$1\" value=\"\([^\"]*\)\".*/\1/p" "$OUT"; }
# posts the last page's form back to the url, with its __VIEWSTATE and __EVENTVALIDATION and the fields given
post() {
    local url=$1 a args=(); shift
    for a in "__VIEWSTATE=$(hidden __VIEWSTATE)" "__EVENTVALIDATION=$(hidden __EVENTVALIDATION)" "$@"; do args+=(--data-urlencode "$a"); done
    curl -s -i -b "$JAR" -c "$JAR" "${args[@]}" "$B$url" > "$OUT"
}

sql "INSERT INTO ZL_User (UserID, UserName, UserPwd, Status, CheckNum) VALUES (1, 'ann', 'x', 2, 'C1'), (2, 'reg', 'x', 1, 'C2'), (3, 'bob', '$(md5 bob)', 0, '');
     INSERT INTO ZL_UserBase (UserId, TrueName, Position, CompanyName, Mobile, Email, HomePage, IDCard) VALUES (3, 'Bob', 'Boss', 'Acme & Co', '138', 'b@x.com', 'bob.example', 'ID42');"

# manage/User/AddUserCheck.aspx
U="/manage/User/AddUserCheck.aspx?UserName=ann&CheckNum=C1"
get "$U"; has "AddUserCheck fills the form from the link" 'value="C1" name="TxtCheckNum"'
post "$U" TxtUserName=ann TxtCheckNum=C1 TxtPassword=pw txtN=Annie txtMobile=139 BtnRegCheck=1
has "AddUserCheck signs a verified member in" "Location: /User/Default.aspx"
has "AddUserCheck sets the login cookie" "UserState=UserName=ann&Password=$(md5 pw)"
is "AddUserCheck stores password and status" "$(sql "SELECT UserPwd, Status FROM ZL_User WHERE UserID = 1")" "$(md5 pw)|0"
is "AddUserCheck creates the base record" "$(sql "SELECT HoneyName, Mobile FROM ZL_UserBase WHERE UserId = 1")" "Annie|139"
get "/manage/User/AddUserCheck.aspx"; post "/manage/User/AddUserCheck.aspx" TxtUserName=reg TxtCheckNum=C2 TxtPassword=pw BtnRegCheck=1
has "AddUserCheck: a new member waits for the administrator" "请等待管理开通你的帐号"
is "AddUserCheck: RegNew moves to NormalDisabled" "$(sql "SELECT Status FROM ZL_User WHERE UserID = 2")" 2
get "/manage/User/AddUserCheck.aspx"; post "/manage/User/AddUserCheck.aspx" TxtUserName=reg TxtCheckNum=bad BtnRegCheck=1; has "AddUserCheck: wrong check number" "验证码不正确"
get "/manage/User/AddUserCheck.aspx"; post "/manage/User/AddUserCheck.aspx" TxtUserName=ann TxtCheckNum=C1 BtnRegCheck=1; has "AddUserCheck: already verified" "你已通过验证"
get "/manage/User/AddUserCheck.aspx"; post "/manage/User/AddUserCheck.aspx" TxtUserName=nobody BtnRegCheck=1; has "AddUserCheck: unknown name" "不存在此用户"

# User/UpdateMailChk.aspx, and a login cookie whose hash no longer matches
login ann "$(md5 pw)"; get "/User/UpdateMailChk.aspx?mail=a@x.com&UserName=ann"; has "UpdateMailChk answers" "恭喜您的邮箱修改成功"
is "UpdateMailChk stores the mail" "$(sql "SELECT Email FROM ZL_User WHERE UserID = 1")" "a@x.com"
login ann "$(md5 old)"; get "/User/UpdateMailChk.aspx?mail=b@x.com&UserName=ann"; has "GetLogin refuses a stale cookie" "Location: /User/Login.aspx?ReturnUrl="

# User/Logout.aspx
sql "UPDATE ZL_User SET LastLoginTimes = '2026-01-01 10:00:00' WHERE UserID = 1"
login ann "$(md5 pw)"; get "/User/Logout.aspx?url=/a.aspx?n=O'Brien\$\$y=2"
has "Logout redirects to the login page" "location.href='/User/login.aspx?ReturnUrl=/a.aspx?n=O\u0027Brien&y=2';"
has "Logout clears the login cookie" "Set-Cookie: UserState=;"
is "Logout moves LastLoginTimes back" "$(sql "SELECT LastLoginTimes FROM ZL_User WHERE UserID = 1")" "2026-01-01 09:57:00"

# User/FindPwd.aspx
NOW=$(date '+%Y-%m-%d %H:%M:%S'); OLD=$(date -d '-2 days' '+%Y-%m-%d %H:%M:%S')
sql "UPDATE ZL_User SET seturl = 'k2,$OLD' WHERE UserID = 2"; get "/User/FindPwd.aspx?Uid=2&key=k2,${OLD/ /%20}"; has "FindPwd: an old key has expired" "链接已失效"
sql "UPDATE ZL_User SET seturl = 'k1,$NOW' WHERE UserID = 1"; U="/User/FindPwd.aspx?Uid=1&key=k1,${NOW/ /%20}"
get "$U"; has "FindPwd shows the form for a valid key" '<span id="UserName_L">ann</span>'
post "$U" PassWord_T=new1 RPassWord_T=new1 ChangPwd_Btn=1; has "FindPwd answers" "修改成功"
is "FindPwd stores the password and empties seturl" "$(sql "SELECT UserPwd, seturl FROM ZL_User WHERE UserID = 1")" "$(md5 new1)|"

# User/K3_vip.aspx (the K3 database is not here)
login bob "$(md5 bob)"; get /User/K3_vip.aspx; has "K3_vip shows the mobile" 'value="138"'
post /User/K3_vip.aspx Mobile=135; is "K3_vip stores the mobile" "$(sql "SELECT Mobile FROM ZL_UserBase WHERE UserId = 3")" 135

# User/SetSecondPWDWeb.aspx
sql "UPDATE ZL_User SET seturl = '/User/AddUserOrder.aspx,' WHERE UserID = 3"
get /User/SetSecondPWDWeb.aspx; post /User/SetSecondPWDWeb.aspx open=1; has "SetSecondPWDWeb open enables close" 'name="close" value="关闭" id="close"'
is "SetSecondPWDWeb open adds the page" "$(sql "SELECT seturl FROM ZL_User WHERE UserID = 3")" "/User/AddUserOrder.aspx,/user/SetSecondPwd.aspx,"
post /User/SetSecondPWDWeb.aspx close=1; has "SetSecondPWDWeb close enables open" 'name="open" value="开启" id="open"'
is "SetSecondPWDWeb close takes only it out" "$(sql "SELECT seturl FROM ZL_User WHERE UserID = 3")" "/User/AddUserOrder.aspx,"

# User/Left.aspx
get /User/Left.aspx; IMG=$(sed -n 's/.*id="ImgCode" src="\([^"]*\)".*/\1/p' "$OUT")
[ -s "$T/site$IMG" ]; ok "Left saves the QR image" $?
zbarimg -q --raw "$T/site$IMG" 2>/dev/null | grep -qF " ORG:Acme & Co;"; ok "Left's QR code holds the card as typed" $?
is "Left stores the code" "$(sql "SELECT '/UploadFiles/' || ImageUrl, CodeContents LIKE 'MECARD: N:Bob; TITLE:Boss; ORG:Acme & Co;%' FROM ZL_QrCode")" "$IMG|1"

# User/PromotionPage.aspx
get "/User/PromotionPage.aspx?ID=7"; has "PromotionPage posts Promotion" 'name="Promotion" id="Promotion" value="7"'

# User/AddUserOrder.aspx behind the pay password
sql "UPDATE ZL_User SET PayPassWord = '$(md5 pay)' WHERE UserID = 3"; U="/User/AddUserOrder.aspx?types=2"
get "$U"; has "AddUserOrder asks for the pay password" 'name="Second"'
post "$U" Second=bad sure=1; has "AddUserOrder refuses a wrong pay password" "alert('密码错误"
post "$U" Second=pay sure=1; has "AddUserOrder opens the form" 'name="TextBox1"'
post "$U" TextBox1=bob __EVENTTARGET=TextBox1; has "AddUserOrder fills the ID card number" 'value="ID42" name="TextBox2"'
post "$U" TextBox1=nobody __EVENTTARGET=TextBox1; has "AddUserOrder: unknown member" 'value="没有对应用户" name="TextBox2"'
post "$U" TextBox7=50 __EVENTTARGET=TextBox7; has "AddUserOrder converts the score" 'value="5" name="TextBox4"'
post "$U" TextBox1=ann TextBox3=12.5 TextBox6=3 TextBox7=50 Button1=1; has "AddUserOrder redirects to the order list" "Location: /user/UserShop/OrderList.aspx"
is "AddUserOrder stores the order" "$(sql "SELECT Receiver, Userid, Ordersamount, Score, Ordertype FROM ZL_OrderInfo")" "bob|1|37.5|50|2"

# User/mess.aspx
get "/User/mess.aspx?c=order"; is "mess counts today's orders" "$(tail -n1 "$OUT")" 1
sql "INSERT INTO ZL_IServer (QuestionId, UserId, Title) VALUES (1, 3, 'Q & one'), (2, 3, 'Q two');
     INSERT INTO ZL_IServerReply (QuestionId, ReadState) VALUES (1, 0), (1, 0), (2, 1);
     INSERT INTO ZL_Manager (AdminName, AdminPassword) VALUES ('admin', 'h1'); INSERT INTO ZL_ServiceSeat (S_ID, S_AdminID) VALUES (4, 1);
     INSERT INTO ZL_OnlineCusServ (S_ID, Status) VALUES (4, 0), (4, 0), (4, 1);"
get "/User/mess.aspx?c=mess"; has "mess lists the unread replies" "1\$\$\$"; has "mess links the question" "QuestionId=1'\"><FONT color=#ff0000>Q &amp; one<"
login ann "$(md5 new1)"; get "/User/mess.aspx?c=mess"; is "mess: a member with none" "$(tail -n1 "$OUT")" 0
rm -f "$JAR"; printf '127.0.0.1\tFALSE\t/\tFALSE\t0\tManageState\tAdminName=admin&Password=h1\n' > "$JAR"
get "/User/mess.aspx?c=show"; is "mess shows the waiting chats of the seat" "$(tail -n1 "$OUT")" "2|4"

# Subscription_Add.aspx
sql "INSERT INTO ZL_CommonModel (GeneralID, Title) VALUES (5, 'Article')"; login bob "$(md5 bob)"
curl -s -b "$JAR" -d GeneralID=5 -d ReturnUrl=http://localhost/x.aspx "$B/Subscription_Add.aspx" > "$OUT"; has "Subscription_Add subscribes" "alert('添加成功!');location.href='http://localhost/x.aspx'"
is "Subscription_Add stores the title" "$(sql "SELECT Title, Gid, UserId FROM ZL_BookRead")" "Article|5|3"
curl -s -b "$JAR" -d GeneralID=5 "$B/Subscription_Add.aspx" > "$OUT"; has "Subscription_Add: already subscribed" "已存在我的订阅中"

# User/ViewColonePrice.aspx
sql "INSERT INTO ZL_Commodities (ID, LinPrice, Sold) VALUES (1, 100, 15), (2, 100, 3);
     INSERT INTO ZL_GroupBuy (ShopID, number, price) VALUES (1, 10, 90), (1, 20, 80), (1, 5, 95), (2, 5, 95);"
get "/User/ViewColonePrice.aspx?shopid=1"; has "ViewColonePrice: price between two tiers" '<span id="lblPrice">90.00</span>'
has "ViewColonePrice marks the progress" "￥90.00元<img  src='/App_Themes/AdminDefaultTheme/images/Current.png' style='position:absolute;top:21px; left:50%;'>"
get "/User/ViewColonePrice.aspx?shopid=2"; has "ViewColonePrice: below the first tier" '<span id="lblPrice">100.00(零售价)</span>'
get "/User/ViewColonePrice.aspx?shopid=9"; has "ViewColonePrice: unknown product" "ReturnResult('0')"

# Uploadify.aspx
get "/Uploadify.aspx?content=maxfilesize=1024,uploadfileext=jpg|png,dir=a"; has "Uploadify: the given types" "MaxSize=1024;type=*.jpg;*.png;dir=a<"
get "/Uploadify.aspx?content=uploadfileext=*"; has "Uploadify: the site's types" "type=*.gif;*.jpg;*.png;*.rar;*.zip;"

echo "$pass passed, $fail failed"
[ "$fail" = 0 ]
