# 设备替身：串口电子秤（DIBAL、大华 DF、TCS15）。建一个伪终端，把程序目录下的 COM<n> 链接到它，
# 按所选秤的协议发送重量：DIBAL 收到 "$" 才回答；DF 连续发三位隐含小数的整数；TCS15 连续发 "=" 加倒序的数字。
# 顶尖（Aclas）和 PBX 由驱动替身库（stubs/Devices/native）读 COM<n> 文件，写一行重量即可：echo 1.278 > COM1
# 用法：python3 ElecScale.py <程序目录> <DIBAL|DF|TCS15> <重量kg> [串口序号，0 即 COM1]
import os, pty, sys, time, tty, select

folder, kind, weight = sys.argv[1], sys.argv[2].upper(), sys.argv[3]
link = os.path.join(folder, "COM%d" % (int(sys.argv[4]) + 1 if len(sys.argv) > 4 else 1))
master, slave = pty.openpty()
tty.setraw(master)
if os.path.lexists(link):
    os.remove(link)
os.symlink(os.ttyname(slave), link)
grams = "%d" % round(float(weight) * 1000)
frame = {"DIBAL": weight + "\r\n", "DF": grams + "\n\r", "TCS15": "=" + weight[::-1]}[kind].encode()
print("电子秤 %s %s kg 接在 %s" % (kind, weight, link), flush=True)
try:
    while True:
        ready = select.select([master], [], [], 0.2)[0]
        request = os.read(master, 64) if ready else b""
        if kind != "DIBAL" or b"$" in request:
            os.write(master, frame)
except KeyboardInterrupt:
    os.remove(link)
