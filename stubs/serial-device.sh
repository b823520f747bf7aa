#!/bin/sh
# Stand-in for one attached serial device, where there is none. It starts a socat pty pair: one
# end is linked as /dev/ttyUSB<N>, which SerialPort.GetPortNames lists, the other at PEER, which
# the caller reads and writes as the device. Given a USB id, it also records the device in the
# registry as Windows would: HKLM\SYSTEM\CurrentControlSet\Enum\USB\VID_<VID>&PID_<PID>\stub<N>
# with FriendlyName and Device Parameters\PortName (under Mono that registry is files below
# /etc/mono/registry/LocalMachine, key names in lower case). It runs until it gets TERM or INT,
# then removes the pair and the record.
# Usage: serial-device.sh N PEER [VID PID FRIENDLYNAME]
port=/dev/ttyUSB$1
key=
if [ -n "$3" ]; then
    key=/etc/mono/registry/LocalMachine/system/currentcontrolset/enum/usb/$(echo "vid_$3&pid_$4" | tr A-Z a-z)/stub$1
    mkdir -p "$key/device parameters"
    printf '<values>\n<value name="FriendlyName"\ntype="string">%s</value>\n</values>\n' "$5" > "$key/values.xml"
    printf '<values>\n<value name="PortName"\ntype="string">%s</value>\n</values>\n' "$port" > "$key/device parameters/values.xml"
fi
socat pty,raw,echo=0,link="$port" pty,raw,echo=0,link="$2" &
trap 'kill $!; wait $!; [ -z "$key" ] || rm -rf "$key"; [ -z "$key" ] || rmdir "${key%/*}"; exit 0' TERM INT
wait
