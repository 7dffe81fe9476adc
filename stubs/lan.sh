#!/bin/sh
# Stand-in for the devices' network: the test LAN. Creates, when absent, the network namespace
# "devicelan" (link-local 169.254.77.1 and 192.168.77.1 on a veth whose peer stays down, so no packet
# leaves it) and runs the given command inside it.
set -e
if ! ip netns list | grep -qw devicelan; then
    ip netns add devicelan
    ip -n devicelan link set lo up
    ip -n devicelan link add lan0 type veth peer name lan1
    ip -n devicelan addr add 169.254.77.1/16 dev lan0
    ip -n devicelan addr add 192.168.77.1/24 dev lan0
    ip -n devicelan link set lan0 up
    ip -n devicelan route add default dev lan0
fi
exec ip netns exec devicelan "$@"
