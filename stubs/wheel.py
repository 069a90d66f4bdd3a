#!/usr/bin/env python3
"""Stand-in for the steering wheel (a CH340 USB-serial device); it is not the device.

It opens a pseudo-terminal, links it as the first free /dev/ttyUSB<n> (as root) and announces
itself in /tmp/serial-devices with its caption, which the WMI stand-in (stubs/Wmi) lists.
Stopping it (Ctrl-C or SIGTERM) unplugs it: the port goes silent.
It stays silent until it receives "1" and answers each "1" with two lines, with an F while
driving mode 1 is off. Once mode 1 is on, it sends its state line every 50 ms, starting with C;
each line typed on its input becomes the new state (L, R, C, k or anything else).
Mono's SerialPort opens it only with stubs/ptymodem.so in LD_PRELOAD.
Usage: python3 stubs/wheel.py [--caption "USB Serial Port"] [--off N]
"""
import argparse
import os
import select
import signal
import sys
import time
import tty

FOLDER = "/tmp/serial-devices"

parser = argparse.ArgumentParser()
parser.add_argument("--caption", default="USB-SERIAL CH340")
parser.add_argument("--off", type=int, default=0, help="mode 1 stays off for the first N requests")
args = parser.parse_args()

master, slave = os.openpty()
tty.setraw(slave)
terminal = os.ttyname(slave)
os.close(slave)
os.set_blocking(master, False)
n = 0
while os.path.lexists(f"/dev/ttyUSB{n}"):
    n += 1
port = f"/dev/ttyUSB{n}"
os.symlink(terminal, port)
os.makedirs(FOLDER, exist_ok=True)
announcement = os.path.join(FOLDER, f"ttyUSB{n}")
with open(announcement, "w") as f:
    f.write(f"{args.caption} ({port})")
signal.signal(signal.SIGTERM, lambda *_: sys.exit(0))
print(f"plugged in as {port}: {args.caption}", flush=True)


def send(text):
    try:
        os.write(master, text.encode())
    except OSError:
        pass  # nobody has the port open, or nobody reads it


state, requests, mode1, received, last = "C", 0, False, b"", 0.0
typing = True
try:
    while True:
        ready, _, _ = select.select([master] + ([sys.stdin] if typing else []), [], [], 0.05)
        if master in ready:
            try:
                received += os.read(master, 1024)
            except OSError:  # the port was closed: the wheel goes silent
                mode1, received = False, b""
                time.sleep(0.05)
            while b"\n" in received:
                line, received = received.split(b"\n", 1)
                if line.strip() == b"1":
                    requests += 1
                    mode1 = requests > args.off
                    print(f"request {requests}: mode 1 {'on' if mode1 else 'off'}", flush=True)
                    send("MODE1 ON\n" * 2 if mode1 else "MODE1 OFF\n" * 2)
        if typing and sys.stdin in ready:
            line = sys.stdin.readline()
            typing = line != ""
            state = line.strip() or state
        if mode1 and time.monotonic() - last >= 0.05:
            send(state + "\n")
            last = time.monotonic()
except KeyboardInterrupt:
    pass
finally:
    os.remove(port)
    os.remove(announcement)
    print(f"unplugged {port}", flush=True)
    # The port goes silent, as on unplugging: the program's read times out (no end of file).
    # The pseudo-terminal goes once the program lets go of it, or after 5 s.
    quiet_end = time.monotonic() + 5
    while time.monotonic() < quiet_end:
        try:
            if select.select([master], [], [], 0.1)[0]:
                os.read(master, 1024)
        except OSError:
            break
