#!/usr/bin/env python3
# Stand-in for the F2K test set (an F2253 on its serial line), which part 004's driver talks to
# through part 014's serial transport. It opens a pseudo-terminal pair, prints the name of the
# terminal side (the "COM port" the driver is given) and answers what the driver sends:
#   - complete requests (1000) come back with the completion code they carry;
#   - the system configuration request (1002) gets the boxes given on the command line;
#   - the battery status request (1009) reports the amplitude and state last set on BT;
#   - the satellite time request (100E) reports hour 99 (no time): it has no satellite clock;
#   - a go/no-go request (3000) runs the sense input of a relay that operates --trip-ms after
#     the test starts: within the request's maximum duration (cycles of a 60 Hz reference) the
#     timer stops there and the instrument reports sense (and, where an abort on sense
#     (001A SE..) was armed, the abort, flushing the rest of the packet), else no sense; the
#     timer value request (1004) reports the timer.
# Commands are text: CR LF + message, a packet ends with EOT (0x04); binary blocks start with
# LF CR and are 510 bytes long. Every reply ends with EOT.
# Usage: f2k_testset.py [--link PATH] [--box DEV,REV,OPTS,NAMES]... [--trip-ms N]
#   DEV, REV, OPTS are hex words, NAMES the two-letter logical names run together.
import argparse
import os
import pty
import select
import tty

EOT = b"\x04"
TEXT_START = b"\r\n"
BINARY_START = b"\n\r"
BINARY_LENGTH = 510


class TestSet:
    def __init__(self, boxes, trip_ms):
        self.boxes = boxes
        self.trip_ms = trip_ms
        self.battery_amplitude = 0
        self.battery_state = "OF"
        self.reference_hz = 60
        self.timer = {}
        self.abort_on_sense = set()
        self.flush = False

    def reply(self, sender, command, fields):
        data = command + fields
        return (sender + "CO" + "%04X" % len(data) + "SD" + data).encode("ascii") + EOT

    def answer(self, message):
        """Replies to one message: from(2) to(2) len(4) type(2) cmd(4) fields."""
        if len(message) < 14:
            return b""
        to = message[2:4]
        command = message[10:14].upper()
        fields = message[14:]
        sender = "MA" if to == "AL" else to
        if command == "1000":
            return self.reply(sender, "1000", fields[0:4])
        if command == "1002":
            text = "%04X" % len(self.boxes)
            for dev, rev, opts, names in self.boxes:
                text += dev + rev + opts + "%04X" % (len(names) // 2) + names
            return self.reply(sender, "1002", text)
        if command == "1009":
            return self.reply("BT", "1009", "%04X" % self.battery_amplitude + self.battery_state)
        if command == "100E":
            return self.reply(sender, "100E", "0063" + "0000")
        if command == "001D" and to == "BT":
            self.battery_amplitude = int(fields[0:4], 16)
        elif command == "000F" and to == "BT":
            self.battery_state = fields[0:2]
        elif command == "001A":
            # Abort: condition, then type. On sense, the abort is held until the sense comes.
            if fields[0:2] == "SE":
                self.abort_on_sense.add(sender)
            else:
                self.abort_on_sense.discard(sender)
        elif command == "3000":
            # Go/no-go: maximum duration in reference cycles, then the test mode.
            max_ms = int(fields[0:4], 16) * 1000.0 / self.reference_hz
            if self.trip_ms is not None and self.trip_ms <= max_ms:
                self.timer[sender] = int(self.trip_ms * 1000)
                if sender in self.abort_on_sense:
                    self.abort_on_sense.discard(sender)
                    self.flush = True
                    return self.reply(sender, "0002", "SE") + self.reply(sender, "0004", "SE")
                return self.reply(sender, "0002", "SE")
            self.timer[sender] = 0
            return self.reply(sender, "0002", "NS")
        elif command == "1004":
            return self.reply(sender, "1004", "%08X" % self.timer.get(sender, 0))
        return b""


def serve(master, test_set):
    buffer = b""
    packet = []
    while True:
        select.select([master], [], [])
        try:
            chunk = os.read(master, 4096)
        except OSError:
            continue
        buffer += chunk
        while buffer:
            if buffer.startswith(BINARY_START):
                if len(buffer) < BINARY_LENGTH:
                    break
                buffer = buffer[BINARY_LENGTH:]
                continue
            if buffer.startswith(TEXT_START):
                buffer = buffer[len(TEXT_START):]
                continue
            if buffer.startswith(EOT):
                buffer = buffer[1:]
                out = b""
                for message in packet:
                    out += test_set.answer(message)
                    if test_set.flush:
                        break
                test_set.flush = False
                packet = []
                if out:
                    os.write(master, out)
                continue
            ends = [i for i in (buffer.find(TEXT_START), buffer.find(EOT), buffer.find(BINARY_START)) if i >= 0]
            if not ends:
                break
            end = min(ends)
            packet.append(buffer[:end].decode("ascii", "replace"))
            buffer = buffer[end:]


def main():
    parser = argparse.ArgumentParser(description="F2K test set stand-in on a pseudo-terminal")
    parser.add_argument("--link", help="symbolic link to create for the terminal side")
    parser.add_argument("--box", action="append", help="DEV,REV,OPTS,NAMES (hex words)")
    parser.add_argument("--trip-ms", type=float, default=None, help="relay operate time in ms")
    args = parser.parse_args()
    boxes = [tuple(b.split(",")) for b in (args.box or ["08CD,01C2,0000,MASMSTVAVBVCI1I2I3"])]
    master, slave = pty.openpty()
    tty.setraw(slave)
    name = os.ttyname(slave)
    if args.link:
        if os.path.lexists(args.link):
            os.remove(args.link)
        os.symlink(name, args.link)
    print(name, flush=True)
    try:
        serve(master, TestSet(boxes, args.trip_ms))
    finally:
        if args.link and os.path.lexists(args.link):
            os.remove(args.link)


if __name__ == "__main__":
    main()
