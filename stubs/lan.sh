#!/bin/bash
# Stand-in for the home network and a computer to wake, in network namespaces of this machine:
# wol-mc is the media centre (10.77.0.1, its default route on the link so that a broadcast stays in
# it), wol-pc the computer (10.77.0.2, MAC 02:00:00:77:00:02). Names in wol-mc: localhost, sleeper
# (wol-pc) and nobody (10.77.0.3, no host there); any other name fails at once.
#   up     builds both, removing what an earlier run left
#   sleep  wol-pc ignores pings until a second after it sees a UDP magic packet for its MAC
#   down   removes both
MAC=02:00:00:77:00:02
# UDP payload: six 0xFF bytes, then the MAC.
MAGIC='udp and udp[8:4] = 0xffffffff and udp[12:2] = 0xffff and udp[14:4] = 0x02000077 and udp[18:2] = 0x0002'
case "$1" in
up)
    "$0" down
    set -e
    ip netns add wol-mc
    ip netns add wol-pc
    ip link add veth-mc netns wol-mc type veth peer name veth-pc netns wol-pc address $MAC
    ip -n wol-mc addr add 10.77.0.1/24 dev veth-mc
    ip -n wol-pc addr add 10.77.0.2/24 dev veth-pc
    for ns in wol-mc wol-pc; do
        ip -n $ns link set lo up
        ip -n $ns link set veth-${ns#wol-} up
    done
    ip -n wol-mc route add default dev veth-mc
    mkdir -p /etc/netns/wol-mc
    printf '127.0.0.1 localhost\n10.77.0.2 sleeper\n10.77.0.3 nobody\n' > /etc/netns/wol-mc/hosts
    : > /etc/netns/wol-mc/resolv.conf
    ;;
sleep)
    ip netns exec wol-pc sysctl -qw net.ipv4.icmp_echo_ignore_all=1
    log=$(mktemp)
    ip netns exec wol-pc sh -c "tcpdump -i veth-pc -n -c 1 --immediate-mode '$MAGIC' >/dev/null 2>$log;
        sleep 1; sysctl -qw net.ipv4.icmp_echo_ignore_all=0" </dev/null >/dev/null 2>&1 &
    until grep -q listening "$log"; do
        kill -0 $! 2>/dev/null || { cat "$log" >&2; exit 1; }
        sleep 0.1
    done
    rm -f "$log"
    ;;
down)
    for ns in wol-mc wol-pc; do
        ip netns pids $ns 2>/dev/null | xargs -r kill
        ip netns del $ns 2>/dev/null
    done
    rm -rf /etc/netns/wol-mc
    ;;
*)
    echo "usage: $0 up|sleep|down" >&2
    exit 2
    ;;
esac
