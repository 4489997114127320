#!/usr/bin/env python3
"""Stand-in for the motion controllers on a serial port: an MX2 or MX3 dolly ("mx2", "mx3") or a
TB3 pan/tilt head ("tb3"), answering on stdin/stdout what the program sends. socat joins it to a
pseudo terminal the program opens as its COM port:

    socat pty,raw,echo=0,link=COM3 EXEC:"python3 stubs/serial/motion_sim.py mx3 sim.log"

Commands are words separated by spaces: a token with a value sets it ("cx10", "a1s2.5",
"pp-200"), a token alone asks for it and is answered "token *value" on a line ending in "\\n".
"v" gives the version, "ed" ends a query, "a" moves the head to its commanded position,
"b<ms>" is an external bulb exposure answered "b<ms> *OK=true lag=<ms>" when it ends; it closes
the shutter cable for <ms>, by writing them to the file that EDSDK_SIM_CABLE_FILE names, which the
simulated camera (stubs/edsdk) reads. The MX2's step byte 'T' and the USB relay's FF 01 01 /
FF 01 00 are counted. As a master (m1) that runs
(r1 on a dolly, o1 on a head) it asks for a frame every interval with "w *1" and waits for
"w0". Each event is appended to the log file named by the second argument.
"""
import os
import re
import sys
import threading
import time

KIND = sys.argv[1] if len(sys.argv) > 1 else "mx3"
LOG = sys.argv[2] if len(sys.argv) > 2 else os.devnull
VERSIONS = {"mx2": "GBT/MX2 VER 1.0", "mx3": "GBT/MX3 VER 2.0 GBT MASTER", "tb3": "GBT/TB3 VER 2.0 GBT MASTER"}
state = {"m": "0", "w": "0", "r": "0", "o": "0", "i": "0", "cx": "0", "cf": "0",
         "pr": "0.05", "tr": "0.05", "zr": "0.05", "px": "7200", "pn": "-7200", "tx": "1800", "tn": "-1800",
         "zx": "1000", "zn": "0", "pu": "4000", "pl": "10", "tu": "4000", "tl": "10", "ps": "1000", "ts": "1000",
         "pp": "0", "tp": "0", "zp": "0", "ph": "r", "th": "r", "pm": "r", "tm": "r"}
lock = threading.Lock()


def log(text):
    with open(LOG, "a") as f:
        f.write(text + "\n")


def send(text):
    with lock:
        os.write(1, (text + "\n").encode("ascii"))


def cable(ms):
    """Closes the shutter cable for ms; the file is replaced whole, so the camera reads it whole."""
    path = os.environ.get("EDSDK_SIM_CABLE_FILE")
    if path:
        with open(path + ".tmp", "w") as f:
            f.write("%d\n" % ms)
        os.replace(path + ".tmp", path)


def bulb(ms):
    time.sleep(ms / 1000.0)
    send("b%d *OK=true lag=%d" % (ms, 12))


def split(word):
    """The token and the value of a word: a1s2.5 -> (a1s, 2.5), p11.5 -> (p1, 1.5)."""
    m = re.match(r"(a[1-3][a-z]|[ptz][0-2](?=[-0-9.,]|$)|[a-z]+)(.*)$", word)
    return (m.group(1), m.group(2)) if m else (word, "")


def command(word):
    # The TB3's commands end in "*", which a later command in the same read follows at once.
    word = word.strip("*")
    if not word:
        return
    log("cmd " + word)
    token, value = split(word)
    if token == "v":
        send("v *" + VERSIONS.get(KIND, VERSIONS["mx3"]))
    elif token in ("ed", "ee"):
        send(token + " *")
    elif token == "b" and value:
        log("bulb " + value)
        cable(int(value))
        threading.Thread(target=bulb, args=(int(value),), daemon=True).start()
    elif token == "a" and not value:
        for axis in "ptz":
            if axis + "c" in state:
                state[axis + "p"] = state.pop(axis + "c")
        log("move %s %s %s" % (state["pp"], state["tp"], state["zp"]))
    elif token in ("po", "to", "zo") and value:
        state[token[0] + "c"] = str(int(float(state[token[0] + "p"]) + float(value)))
    elif token in ("pp", "tp", "zp") and value:
        state[token[0] + "c"] = value
    elif token in ("h", "re", "rz", "rs"):
        log(token)
    elif value:
        state[token] = value
        if token == "w" and value == "0":
            state["cf"] = str(int(state["cf"]) + 1)
    else:
        send("%s *%s" % (token, state.get(token, "0")))


def master():
    """A running master asks for a frame every interval and waits until the program resumes it."""
    due = time.time()
    while True:
        time.sleep(0.1)
        running = state["r" if KIND != "tb3" else "o"] == "1" and state["m"] == "1"
        interval = float(state["i"].replace(",", ".") or 0) / (10.0 if KIND == "tb3" else 1.0)
        if not running or state["w"] == "1":
            due = time.time() + max(interval, 1)
        elif time.time() >= due:
            state["w"] = "1"
            log("capture " + state["cf"])
            send("w *1")


def main():
    threading.Thread(target=master, daemon=True).start()
    while True:
        # The program writes each command string at once, so a read holds whole words, of one
        # command or of several.
        data = os.read(0, 4096)
        if not data:
            break
        while b"\xff\x01" in data:
            at = data.index(b"\xff\x01")
            log("relay %d" % data[at + 2] if len(data) > at + 2 else "relay")
            data = data[:at] + data[at + 3:]
        for _ in range(data.count(b"T")):
            log("step")
        for word in data.replace(b"T", b"").decode("ascii", "replace").split():
            command(word)


if __name__ == "__main__":
    main()
