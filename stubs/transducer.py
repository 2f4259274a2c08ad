#!/usr/bin/env python3
"""Stand-in for the RS232 pressure transducer (no hardware here): a plain simulation, not the device.

Opens a pseudo-terminal, links its slave to --link, and answers the older '#<addr>CMD' command set
or the newer one (cmd_set 0) as ../shared/DEVICE.md describes.  The applied pressure in psi is read
from --pressure-file for every reading (0 when the file is missing).
"""
import argparse
import os
import pty
import re
import select
import signal
import sys
import termios
import tty

# factors per psi, as in cCommon.ConvertUnits
FACTORS = {1: 1, 2: 2.03603, 3: 2.04177, 4: 27.6807, 5: 27.7297, 6: 27.708, 7: 2.30672, 8: 2.31081,
           9: 2.309, 10: 51715.1, 32: 51715.1, 11: 26.96629, 12: 2.24719101, 13: 0.06804596,
           14: 0.06894757, 15: 68.94757, 16: 703.0889, 17: 70.30889, 18: 0.7030889, 19: 51.71507,
           20: 5.17150733, 21: 51.7150733, 22: 6.894757, 23: 6894.757, 24: 68947.57, 25: 70.306955,
           26: 0.07030695, 27: 0.6838528, 28: 16, 29: 144, 30: 0.072, 33: 0.0005, 35: 68.94757,
           36: 0.006894757, 37: 704.336, 38: 70.4336, 39: 0.704336}

# set commands that store one value of the active range: command -> (attribute, conversion)
OLD_SETTERS = {"ZC": ("zero", float), "SC": ("span", float), "FL": ("filter", int), "VZC": ("ana_zero", float),
               "VSC": ("ana_span", float), "LMXC": ("lin_segs", int), "DC": ("cal_date", str), "DKD": ("cert_id", str)}
NEW_SETTERS = {"CAL_ZERO": ("zero", float), "CAL_SPAN": ("span", float), "FILTER": ("filter", int),
               "ANA_ZERO": ("ana_zero", float), "ANA_SPAN": ("ana_span", float), "CAL_LIN_SEGS": ("lin_segs", int),
               "UNIT_INDEX": ("unit", int), "STRING2": ("cert_id", str), "TARE": ("tare", float),
               "CAL_DATE": ("cal_date", lambda arg: "".join(p.strip() for p in arg.split(",")))}


class Range:
    def __init__(self, serial, model, pmax):
        self.serial, self.model, self.version = serial, model, "1.16"
        self.pmin, self.pmax = 0.0, pmax
        self.zero, self.span, self.filter = 0.0, 1.0, 90
        self.cal_date, self.ptype, self.unit = "261201", "G", 1
        self.accuracy, self.cert_id = "0.01%FS", ""
        points = [pmax * i / 10.0 for i in range(11)]
        self.factory = points + [1.0] * 10 + [0.0] * 10
        self.coeff = list(self.factory)
        self.lin_segs = 9
        self.ana_min, self.ana_max, self.ana_zero, self.ana_span = 4.0, 20.0, 0.0, 1.0
        self.tare = 0.0


class Transducer:
    def __init__(self, args):
        self.new = args.dialect == "new"
        self.type = args.type
        self.oc = args.oc
        self.pressure_file = args.pressure_file
        self.ranges = [Range("1234567", args.model, 100.0)]
        if self.type != "single":
            self.ranges.append(Range("1234568", args.model, 10.0))
        self.active = 0
        self.address = "*"
        self.cmd_set = "1"
        self.output_mask = "3"
        self.mode = 0
        self.switched = 1

    @property
    def r(self):
        return self.ranges[self.active]

    def applied(self):
        try:
            with open(self.pressure_file) as f:
                return float(f.read().strip() or 0)
        except (OSError, ValueError, TypeError):
            return 0.0

    def reading(self):
        r = self.r
        # the transducer reports in its own unit: the applied psi converted, then span and zero applied
        return self.applied() * FACTORS.get(r.unit, 1) * r.span + r.zero

    @staticmethod
    def exp(value):
        return "%+.7E" % value

    def answer(self, line):
        """Returns the reply without its line end, or None when the device stays silent."""
        m = re.match(r"^#(.)(.*)$", line)
        if m:
            addr, cmd = m.group(1), m.group(2)
            if addr not in ("*", self.address):
                return None
        elif self.new:
            addr, cmd = self.address, line
        else:
            return None
        cmd = cmd.strip()
        return self.new_set(cmd) if self.new else self.old_set(addr, cmd)

    def common_set(self, name, arg):
        if name == "CHAN" and self.type == "dual" and arg in ("A", "B"):
            self.active = 0 if arg == "A" else 1
        elif name == "SW" and arg in ("1", "2"):
            self.switched = int(arg)
            if self.type == "tds":
                self.active = int(arg) - 1
        elif name == "ADDRESS" and len(arg) == 1:
            self.address = arg
        elif name == "SAVE" or name == ":{":
            pass
        else:
            return False
        return True

    def old_set(self, addr, cmd):
        r = self.r
        m = re.match(r"^(\S+)\s*(.*)$", cmd) if cmd else None
        if cmd == "?":
            return "%s %.5f" % (addr, self.reading())
        if m is None:
            return None
        name, arg = m.group(1).upper(), m.group(2).strip()
        queries = {
            "ID?": lambda: "SIM, %s, %s, V%s" % (r.model, r.serial, r.version),
            "OC?": lambda: str(self.oc), "M?": lambda: str(self.mode), "DC?": lambda: r.cal_date,
            "T?": lambda: r.ptype, "U?": lambda: str(r.unit), "R-?": lambda: "%.7g" % r.pmin,
            "R+?": lambda: "%.7g" % r.pmax, "ZC?": lambda: "%.7g" % r.zero, "SC?": lambda: "%.7g" % r.span,
            "FL?": lambda: str(r.filter), "V-?": lambda: "%.7g" % r.ana_min, "V+?": lambda: "%.7g" % r.ana_max,
            "VZC?": lambda: "%.7g" % r.ana_zero, "VSC?": lambda: "%.7g" % r.ana_span,
            "LMXC?": lambda: str(r.lin_segs), "ACC?": lambda: r.accuracy, "DKD?": lambda: r.cert_id,
        }
        if name in queries and not arg:
            return "%s %s %s" % (addr, name[:-1], queries[name]())
        if name in ("LCC?", "LCM?"):
            values = r.coeff if name == "LCC?" else r.factory
            return ", ".join("%s %d %.7g" % (name[:-1], i, v) for i, v in enumerate(values))
        if name == "CHAN?" and self.type == "dual":
            return "%s CHAN %s" % (addr, "AB"[self.active])
        if name == "B?" and self.type == "tds":
            return "%s B %d" % (addr, self.switched)
        try:
            if self.common_set(name, arg):
                pass
            elif name == "CALU":
                pass
            elif name in OLD_SETTERS:
                attribute, conversion = OLD_SETTERS[name]
                setattr(r, attribute, conversion(arg))
            elif name == "M":
                self.mode = int(arg)
            elif name == "LCC":
                i, v = arg.split()
                r.coeff[int(i)] = float(v)
            elif name == "OC":
                self.oc = int(arg)
            else:
                return None
        except (ValueError, IndexError):
            return None
        return "R"

    def new_set(self, cmd):
        r = self.r
        m = re.match(r"^(\S+)\s*(.*)$", cmd)
        if m is None:
            return "Unknown Command"
        name, arg = m.group(1).upper(), m.group(2).strip()
        numeric = {
            "PRESS?": lambda: self.reading() - r.tare, "RANGE_MIN?": lambda: r.pmin * FACTORS[r.unit],
            "RANGE_MAX?": lambda: r.pmax * FACTORS[r.unit], "ZERO?": lambda: r.zero,
            "SPAN?": lambda: r.span, "ANA_MIN?": lambda: r.ana_min, "ANA_MAX?": lambda: r.ana_max,
            "ANA_ZERO?": lambda: r.ana_zero, "ANA_SPAN?": lambda: r.ana_span,
        }
        plain = {
            "ID?": lambda: "SIM, %s, %s, V%s" % (r.model, r.serial, r.version),
            "ADDRESS?": lambda: self.address,
            "CAL_DATE?": lambda: "%s,%s,%s" % (r.cal_date[0:2], r.cal_date[2:4], r.cal_date[4:6]),
            "TYPE?": lambda: r.ptype, "UNIT_INDEX?": lambda: str(r.unit), "FILTER?": lambda: str(r.filter),
            "LIN_SEGS?": lambda: str(r.lin_segs), "STRING1?": lambda: r.accuracy,
            "STRING2?": lambda: r.cert_id, "TARE?": lambda: "%.7g" % r.tare, "OUTPUT_MASK?": lambda: self.output_mask,
            "CMD_SET?": lambda: self.cmd_set,
        }
        try:
            if name in numeric and not arg:
                return self.exp(numeric[name]())
            if name in plain and not arg:
                return plain[name]()
            if name in ("LIN_COEFF?", "MEN_LIN_COEFF?"):
                values = r.coeff if name == "LIN_COEFF?" else r.factory
                return self.exp(values[int(arg)])
            if name == "CHAN?" and self.type != "single":
                return "CHAN %s" % "AB"[self.active] if self.type == "dual" else None
            if name == "B?" and self.type == "tds":
                return "B %d" % self.switched
            if self.common_set(name, arg):
                pass
            elif name in NEW_SETTERS:
                attribute, conversion = NEW_SETTERS[name]
                setattr(r, attribute, conversion(arg))
            elif name == "CMD_SET":
                self.cmd_set = arg
            elif name == "CAL_LIN_COEFF":
                i, v = re.split(r"[ ,]+", arg)
                r.coeff[int(i)] = float(v)
            elif name in ("MEN_LINF", "CERR"):
                pass
            elif name == "OUTPUT_MASK":
                self.output_mask = arg
            else:
                return "Unknown Command"
        except (ValueError, IndexError, KeyError):
            return "Unknown Command"
        return "R"


def main():
    parser = argparse.ArgumentParser(description=__doc__.splitlines()[0])
    parser.add_argument("--link", required=True)
    parser.add_argument("--dialect", choices=("old", "new"), default="old")
    parser.add_argument("--type", choices=("single", "tds", "dual"), default="single")
    parser.add_argument("--model", default="CPT6180")
    parser.add_argument("--oc", type=int, default=0)
    parser.add_argument("--pressure-file")
    args = parser.parse_args()

    device = Transducer(args)
    master, slave = pty.openpty()
    tty.setraw(slave)
    attrs = termios.tcgetattr(slave)
    attrs[3] &= ~termios.ECHO
    termios.tcsetattr(slave, termios.TCSANOW, attrs)
    if os.path.lexists(args.link):
        os.remove(args.link)
    os.symlink(os.ttyname(slave), args.link)

    def stop(*_):
        if os.path.islink(args.link):
            os.remove(args.link)
        sys.exit(0)

    signal.signal(signal.SIGTERM, stop)
    signal.signal(signal.SIGINT, stop)
    buffer = b""
    while True:
        ready, _, _ = select.select([master], [], [], 1.0)
        if not ready:
            continue
        try:
            buffer += os.read(master, 4096)
        except OSError:
            continue
        while b"\r" in buffer:
            line, buffer = buffer.split(b"\r", 1)
            reply = device.answer(line.decode("latin-1").strip("\n"))
            if reply is not None:
                os.write(master, reply.encode("latin-1") + b"\r\n")


if __name__ == "__main__":
    main()
