# Build, test and start the transducer calibration program under Mono.
STUBLIB = stubs/ptyserial.so
EXE = src/bin/Debug/net48/Xducer_Cal_Sled.exe
LINK = /tmp/ttyXDU
DIALECT = old
TYPE = single
MODEL = CPT6180
OC = 0
PRESSURE = /tmp/ttyXDU.pressure

.PHONY: all build test start

all: build

$(STUBLIB): stubs/ptyserial.c
	gcc -shared -fPIC -O2 -o $@ $< -ldl

build: $(STUBLIB)
	dotnet build src/Xducer_Cal_Sled.csproj

test: $(STUBLIB)
	LD_PRELOAD=$(CURDIR)/$(STUBLIB) MONO_IOMAP=all xvfb-run -a dotnet test tests/Xducer_Cal_Sled.Tests

start: build
	python3 stubs/transducer.py --link $(LINK) --dialect $(DIALECT) --type $(TYPE) --model $(MODEL) --oc $(OC) --pressure-file $(PRESSURE) & \
	pid=$$!; sleep 1; \
	LD_PRELOAD=$(CURDIR)/$(STUBLIB) MONO_IOMAP=all FONTCONFIG_FILE=$(CURDIR)/stubs/fonts.conf mono $(EXE); \
	kill $$pid
