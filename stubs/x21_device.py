#!/usr/bin/env python3
"""Stand-in for the X21 device (not the real device): answers the X21 serial
protocol on a pseudo-terminal.

Usage: python3 stubs/x21_device.py LINK [BOOT_SECONDS]
LINK (e.g. COM1) becomes a symlink to the pty slave, removed on exit.
BOOT_SECONDS (1 by default): how long after a restart the "X21 started" text comes.
"""
import os
import select
import signal
import struct
import sys
import time
import tty
import xml.etree.ElementTree as ET

REQUEST_DEVICE_ID, DEVICE_ID, REQUEST_VERSION, RESTART = 10, 11, 14, 15
TEXT = 150
COMMIT_UPDATE, COMMIT_UPDATE_ACK, DATA_FRAGMENT, DATA_FRAGMENT_ACK = 190, 191, 192, 193
BEGIN_UPDATE_ACK, BEGIN_FIRMWARE_UPDATE, BEGIN_WAVE_UPDATE, BEGIN_SETTINGS_UPDATE = 194, 195, 196, 197
REQUEST_SETTINGS, SETTINGS = 200, 201
DIAGNOSTIC_MODE, GSM_START_UPDATE, GSM_GET_UPDATE_STATUS, GSM_SEND_UPDATE_DATA, GSM_UPDATE_ACK = 100, 101, 102, 103, 104
KNOWN_TYPES = {REQUEST_DEVICE_ID, DEVICE_ID, REQUEST_VERSION, RESTART, TEXT,
               COMMIT_UPDATE, COMMIT_UPDATE_ACK, DATA_FRAGMENT, DATA_FRAGMENT_ACK,
               BEGIN_UPDATE_ACK, BEGIN_FIRMWARE_UPDATE, BEGIN_WAVE_UPDATE, BEGIN_SETTINGS_UPDATE, REQUEST_SETTINGS, SETTINGS,
               DIAGNOSTIC_MODE, GSM_START_UPDATE, GSM_GET_UPDATE_STATUS, GSM_SEND_UPDATE_DATA, GSM_UPDATE_ACK}
UPDATE_TYPES = {BEGIN_FIRMWARE_UPDATE, BEGIN_WAVE_UPDATE, BEGIN_SETTINGS_UPDATE}
FRAGMENT_SIZE = 100

RESX = os.path.join(os.path.dirname(os.path.abspath(__file__)),
                    "..", "src", "ESMConfigurator", "Properties", "Resources.resx")


def make_crc_table():
    table = []
    for i in range(256):
        value, c = 0, i
        for _ in range(8):
            value = (value >> 1) ^ 0x04C11DB7 if (value ^ c) & 1 else value >> 1
            c >>= 1
        table.append(value)
    return table


CRC_TABLE = make_crc_table()


def crc32(data):
    crc = 0xFFFFFFFF
    for b in data:
        crc = CRC_TABLE[(crc ^ b) & 0xFF] ^ (crc >> 8)
    return crc  # no final xor


def default_settings():
    """The program's default settings text: <data name="x21_default"><value> in Resources.resx."""
    for data in ET.parse(RESX).getroot().iter("data"):
        if data.get("name") == "x21_default":
            return data.findtext("value") or ""
    raise SystemExit("x21_default not found in " + RESX)


def frame(msg_type, payload=b""):
    return struct.pack("<HH", 4 + len(payload), msg_type) + payload


def until_zero(data):
    return data.split(b"\0", 1)[0].decode("ascii", "replace")


class Device:
    def __init__(self, master, boot_seconds):
        self.master = master
        self.boot_seconds = boot_seconds
        self.version = "X21 stand-in 1.0"
        self.settings = default_settings()
        self.pending = {}
        self.blob, self.position, self.last_size = b"", 0, 0
        self.boot_at = None  # time at which the "X21 started" TEXT is due

    def send(self, data):
        try:
            os.write(self.master, data)
        except BlockingIOError:
            pass  # nobody reads the other side and its buffer is full: the bytes are lost

    def send_fragment(self):
        chunk = self.blob[self.position:self.position + FRAGMENT_SIZE]
        self.last_size = len(chunk)
        self.send(struct.pack("<HHI", 8 + len(chunk), DATA_FRAGMENT, self.position) + chunk)

    def handle(self, msg_type, payload):
        if msg_type == REQUEST_VERSION:
            self.send(frame(REQUEST_VERSION, self.version.encode("ascii", "replace") + b"\0"))
        elif msg_type == REQUEST_SETTINGS:
            self.blob, self.position = self.settings.encode("ascii", "replace") + b"\0", 0
            self.send_fragment()
        elif msg_type == DATA_FRAGMENT_ACK:
            if self.position + self.last_size < len(self.blob):
                self.position += self.last_size
                self.send_fragment()
            else:
                self.blob = b""
        elif msg_type == COMMIT_UPDATE:
            if BEGIN_SETTINGS_UPDATE in self.pending:
                self.settings = until_zero(self.pending[BEGIN_SETTINGS_UPDATE])
            if BEGIN_FIRMWARE_UPDATE in self.pending:
                self.version = until_zero(self.pending[BEGIN_FIRMWARE_UPDATE])
            self.pending.clear()  # a wave update (196) is simply kept until here
        elif msg_type == RESTART:
            self.send(frame(RESTART))
            self.boot_at = time.monotonic() + self.boot_seconds
        elif msg_type == DIAGNOSTIC_MODE:
            pass  # diagnostic mode: no answer, the GSM commands follow
        elif msg_type == GSM_START_UPDATE:
            self.send(frame(GSM_START_UPDATE, bytes([1, 0, 0, 0, 0, 0, 0])))
        elif msg_type == GSM_SEND_UPDATE_DATA and payload:
            self.send(frame(GSM_SEND_UPDATE_DATA, payload[:2]))
        elif msg_type == GSM_GET_UPDATE_STATUS:
            self.send(frame(GSM_UPDATE_ACK, bytes([1])))

    def handle_update(self, upd):
        upd_type, header_crc = struct.unpack_from("<HH", upd, 4)
        check = bytearray(upd[:-2])
        check[6:8] = b"\0\0"
        if crc32(check) & 0xFFFF == header_crc:  # wrong CRC: no answer
            self.pending[upd_type] = bytes(upd[8:])
            self.send(frame(BEGIN_UPDATE_ACK))

    def parse(self, buf):
        """Handle every complete frame at the start of buf; return what is left."""
        while len(buf) >= 4:
            length, msg_type = struct.unpack_from("<HH", buf)
            if len(buf) >= 6:
                update, undecided = struct.unpack_from("<H", buf, 4)[0] in UPDATE_TYPES, False
            else:  # an update frame is still possible until byte 5 says otherwise
                update, undecided = False, len(buf) == 4 or buf[4] in UPDATE_TYPES
            # NULL is not a known type: an update frame under 64 KiB starts like one (its u32 dataLength)
            if msg_type in KNOWN_TYPES and length >= 4:
                if len(buf) < length:
                    break
                self.handle(msg_type, bytes(buf[4:length]))
                del buf[:length]
            elif update:
                total = 8 + struct.unpack_from("<I", buf)[0]
                if len(buf) < total:
                    break
                self.handle_update(bytes(buf[:total]))
                del buf[:total]
            elif undecided:
                break  # wait for more bytes
            else:
                del buf[:1]  # bytes that make no frame
        return buf

    def tick(self):
        if self.boot_at is not None and time.monotonic() >= self.boot_at:
            self.boot_at = None
            self.send(frame(TEXT, b"X21 started\0"))


def main():
    if len(sys.argv) not in (2, 3):
        raise SystemExit(__doc__)
    link = os.path.abspath(sys.argv[1])
    master, slave = os.openpty()
    os.set_blocking(master, False)
    tty.setraw(slave)  # slave stays open for the whole run: the master never sees EIO
    device = Device(master, float(sys.argv[2]) if len(sys.argv) == 3 else 1.0)
    if os.path.lexists(link):
        os.remove(link)
    os.symlink(os.ttyname(slave), link)

    def cleanup(*_):
        if os.path.islink(link):
            os.remove(link)
        sys.exit(0)

    signal.signal(signal.SIGTERM, cleanup)
    signal.signal(signal.SIGINT, cleanup)
    print("X21 stand-in on %s -> %s" % (link, os.ttyname(slave)), flush=True)
    buf = bytearray()
    try:
        while True:
            if select.select([master], [], [], 0.05)[0]:
                buf += os.read(master, 4096)
                buf = device.parse(buf)
            device.tick()
    finally:
        cleanup()


if __name__ == "__main__":
    main()
