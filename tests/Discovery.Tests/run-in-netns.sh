#!/usr/bin/env bash
# Runs one printer discovery (DalvoZa.PrinterDiscoveryLite.Console under Mono) inside network namespaces
# that this script creates, so that no WSD or mDNS multicast ever reaches the machine's own interfaces.
# Needs root, unshare and ip (iproute2), and the built console and stand-ins (dotnet build Abacus.sln).
#
#   run-in-netns.sh [--wsd] [--ipp] [--config Debug|Release] [--] <console arguments>
#
# The console runs in a namespace with a veth pair to a second namespace, "printers", where --wsd starts
# the WSD stand-in printer (10.77.0.2) and --ipp the mDNS IPP stand-in printer (10.77.0.3). The progress
# receiver listens beside the console on http://127.0.0.1:8765/discoveryprogress/. The script prints
# every post the receiver got, one a line, and exits with the console's exit code (2: setup failed).
# Everything runs in a PID namespace of its own: when the script ends or is killed, the kernel ends every
# process, and the namespaces, the veth pair and the private scratch folder go with them.
set -u
if [ "${1-}" != "--inside" ]; then
    exec unshare --net --mount --uts --pid --fork --kill-child --mount-proc bash "$0" --inside "$@"
fi
shift

root=$(cd "$(dirname "$0")/../.." && pwd)
config=Debug wsd=0 ipp=0
while [ $# -gt 0 ]; do
    case "$1" in
        --wsd) wsd=1 ;;
        --ipp) ipp=1 ;;
        --config) config=$2; shift ;;
        --) shift; break ;;
        *) break ;;
    esac
    shift
done
scratch=/run/discovery
bin() { echo "$root/$1/bin/$config/net48/$2.exe"; }

fail() { echo "run-in-netns: $1" >&2; tail -n 50 $scratch/*.log $TMPDIR/FenteMex/*.log >&2 2>/dev/null; exit 2; }

# A private /run (its folder /run/discovery is the scratch and temp folder: the checkout may lie under /tmp),
# a sysfs that shows this namespace's links, and a host name that resolves to the console's veth address
# (the WSD agent probes from every address of the host name, and loopback).
mount -t tmpfs tmpfs /run && mount -t sysfs sysfs /sys || fail "mounts"
mkdir -p $scratch/tmp && export TMPDIR=$scratch/tmp
hostname discovery-client
printf '127.0.0.1 localhost\n10.77.0.1 discovery-client\n' > $scratch/hosts && mount --bind $scratch/hosts /etc/hosts || fail "hosts"

ip netns add printers &&
ip link add veth-c type veth peer name veth-p netns printers &&
ip link set lo up && ip addr add 10.77.0.1/24 dev veth-c && ip link set veth-c up &&
ip route add 224.0.0.0/4 dev veth-c &&
ip -n printers link set lo up && ip -n printers addr add 10.77.0.2/24 dev veth-p &&
ip -n printers addr add 10.77.0.3/24 dev veth-p && ip -n printers link set veth-p up &&
ip -n printers route add 224.0.0.0/4 dev veth-p || fail "network"

ready=()
mono "$(bin stubs/DiscoveryProgressReceiver DiscoveryProgressReceiver)" http://127.0.0.1:8765/discoveryprogress/ $scratch/received.txt > $scratch/receiver.log 2>&1 &
ready+=($scratch/receiver.log)
if [ $wsd = 1 ]; then
    ip netns exec printers mono "$(bin stubs/WsdPrinter WsdPrinter)" 10.77.0.2 "Front Desk" "Acme" "Acme WSD 100" > $scratch/wsd.log 2>&1 &
    ready+=($scratch/wsd.log)
fi
if [ $ipp = 1 ]; then
    ip netns exec printers mono "$(bin stubs/MdnsPrinter MdnsPrinter)" 10.77.0.3 "Back Office" 631 \
        rp=ipp/print "product=(Zenit IPP 200)" usb_MFG=Zenit UUID=7f3c1e52-0d4b-4c1e-9a51-3b2f1f0c6a10 pdl=application/pdf,image/urf \
        > $scratch/ipp.log 2>&1 &
    ready+=($scratch/ipp.log)
fi
for log in "${ready[@]}"; do
    for i in $(seq 150); do grep -q '^ready' "$log" 2>/dev/null && break; sleep 0.1; done
    grep -q '^ready' "$log" 2>/dev/null || fail "$log not ready"
done

mono "$(bin 025_DalvoZaPrinterDiscoveryLiteConso DalvoZa.PrinterDiscoveryLite.Console)" "$@"
rc=$?
cat $scratch/received.txt 2>/dev/null
[ "${DISCOVERY_LOGS-}" = 1 ] && tail -n 200 $scratch/*.log $TMPDIR/FenteMex/*.log >&2
exit $rc
