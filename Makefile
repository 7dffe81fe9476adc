# make build: the program, the stand-ins and the tests. make test: the tests, inside the test LAN.
# make start: the stand-in devices and the program, inside the test LAN.
XUNIT = $(HOME)/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe
RUN_X = if [ -n "$$DISPLAY" ]; then mono "$$0"; else xvfb-run -a mono "$$0"; fi

build:
	dotnet build tests/DeviceManager.Tests.csproj
	gcc -shared -fPIC -o src/bin/libiphlpapi.so stubs/iphlpapi.c
	cp src/bin/libiphlpapi.so tests/bin/

test: build
	stubs/lan.sh xvfb-run -a mono $(XUNIT) tests/bin/DeviceManager.Tests.dll -parallel none -noshadow

start: build
	stubs/lan.sh sh -c 'mono stubs/bin/DeviceStub.exe stubs/devices.conf & $(RUN_X); kill $$!' src/bin/DeviceManager.exe

.PHONY: build test start
