# Builds SecureLockdown, its licensing library and the stand-ins in stubs/, and runs them
# under Mono (see README.md).
STUBS := $(CURDIR)/stubs/windows/bin
SERVICE := stubs/RegistrationService/bin/Debug/net48/RegistrationService.exe
PROGRAM := SecureLockdown/bin/Debug/net48/SecureLockdown.exe

.PHONY: build test run

build:
	mkdir -p $(STUBS)
	gcc -shared -fPIC -o $(STUBS)/libuser32.so stubs/windows/win32.c
	gcc -shared -fPIC -o $(STUBS)/libkernel32.so stubs/windows/win32.c
	dotnet build SecureLockdown.sln

# The tests keep Mono's registry (HKLM and HKCU) in a temporary folder.
test: build
	tmp=$$(mktemp -d); mkdir $$tmp/home; \
	mono $(SERVICE) & service=$$!; trap 'kill $$service' EXIT; sleep 2; \
	MONO_REGISTRY_PATH=$$tmp/registry HOME=$$tmp/home LD_LIBRARY_PATH=$(STUBS) \
		xvfb-run -a dotnet test SecureLockdown.sln --no-build; status=$$?; \
	rm -rf $$tmp; exit $$status

run: build
	mono $(SERVICE) & service=$$!; trap 'kill $$service' EXIT; sleep 2; \
	LD_LIBRARY_PATH=$(STUBS) mono $(PROGRAM)
