/*
 * Stand-in for the phone maker's KDP agent: the Java debug proxy that the Emulator
 * (Emulator/src/Program.cs) starts for -Xdebug as
 *   java.exe -classpath {kdpclasspath} {kdpclass} -v {verbose} -l {port} [-m] -p -r {host} {DMport} -cp {classpath}
 * with kdpclasspath and kdpclass taken from Devices/<dev>/<dev>.properties (here: kdp.jar, kdp.KdpAgent).
 *
 * The real agent cannot be had. This one does the part the Device Manager's side needs, written from
 * what the Emulator passes and what the Device Manager's IO/Server.cs and KDWP/ decoders expect:
 * - it listens on -l (loopback) for the debugger and answers the debugger's JDWP-Handshake;
 * - it connects to the Device Manager at -r host port, retrying until the Device Manager listens
 *   (it listens only while a phone is connected), and never sends JDWP-Handshake there;
 * - with -p it first sends the vendor handshake command (command set 128, command 1: string id,
 *   byte major, byte minor) and reads its reply (string id, int optional-command bits);
 * - then it relays whole JDWP packets (4-byte big-endian length that counts itself) both ways and
 *   keeps replies to its own commands for itself. It exits when either side closes.
 * -v sets how much it prints (1 connections, 2 handshake and modes, 4 every packet). -m (multitasking VM) is
 * noted. -cp names the classes the phone runs; the phone's VM answers class questions itself, so
 * the agent only warns about entries that do not exist.
 */
package kdp;

import java.io.DataInputStream;
import java.io.EOFException;
import java.io.File;
import java.io.IOException;
import java.io.OutputStream;
import java.net.InetAddress;
import java.net.ServerSocket;
import java.net.Socket;
import java.nio.ByteBuffer;
import java.nio.charset.StandardCharsets;
import java.util.ArrayList;
import java.util.List;

public final class KdpAgent {
    static final byte[] HANDSHAKE = "JDWP-Handshake".getBytes(StandardCharsets.US_ASCII);
    static final int HEADER = 11, MAX_PACKET = 1024 * 1024, FLAG_REPLY = 0x80;
    static final int VENDOR_SET = 128, VENDOR_HANDSHAKE = 1;
    static final int OWN_ID = 0x80000001;       /* negative: the debugger counts up from 1 */
    static final String ID = "KDP stand-in";
    static final int MAJOR = 1, MINOR = 0;

    static int verbose = 0;
    static volatile boolean closing;

    public static void main(String[] args) {
        int localPort = -1, remotePort = -1;
        String host = null, classpath = "";
        boolean mvm = false, handshake = false;
        try {
            for (int i = 0; i < args.length; i++) {
                switch (args[i]) {
                case "-v": verbose = Integer.parseInt(args[++i]); break;
                case "-l": localPort = Integer.parseInt(args[++i]); break;
                case "-m": mvm = true; break;
                case "-p": handshake = true; break;
                case "-r": host = args[++i]; remotePort = Integer.parseInt(args[++i]); break;
                case "-cp": case "-classpath": classpath = args[++i]; break;
                default: log(1, "ignored argument " + args[i]);
                }
            }
        } catch (RuntimeException e) {
            usage("bad arguments: " + e);
        }
        if (localPort < 0 || host == null || remotePort < 0)
            usage("-l port and -r host port are needed");
        log(2, (mvm ? "multitasking VM mode" : "single VM mode") + ", vendor handshake " + (handshake ? "on" : "off"));
        for (String entry : classpath.split(";|" + File.pathSeparator))
            if (!entry.isEmpty() && !new File(entry).exists())
                log(1, "classpath entry not found: " + entry);
        try {
            System.exit(run(localPort, host, remotePort, handshake));
        } catch (IOException e) {
            System.err.println("kdp: " + e);
            System.exit(1);
        }
    }

    static int run(int localPort, String host, int remotePort, boolean handshake) throws IOException {
        try (ServerSocket listener = new ServerSocket(localPort, 1, InetAddress.getLoopbackAddress())) {
            log(1, "listening for the debugger on port " + localPort);
            Socket dm = connect(host, remotePort);
            DataInputStream dmIn = new DataInputStream(dm.getInputStream());
            OutputStream dmOut = dm.getOutputStream();
            List<byte[]> early = new ArrayList<>();      /* packets from the phone before the debugger came */
            if (handshake && !vendorHandshake(dmIn, dmOut, early))
                return 1;
            Socket debugger = acceptDebugger(listener);
            DataInputStream dbgIn = new DataInputStream(debugger.getInputStream());
            OutputStream dbgOut = debugger.getOutputStream();
            for (byte[] p : early)
                dbgOut.write(p);
            Thread up = new Thread(() -> relay("debugger", dbgIn, dmOut, dm, debugger), "to-device-manager");
            up.setDaemon(true);
            up.start();
            relay("phone", dmIn, dbgOut, debugger, dm);
            return 0;
        }
    }

    static Socket connect(String host, int port) throws IOException {
        boolean told = false;
        for (;;) {
            try {
                Socket s = new Socket(host, port);
                s.setTcpNoDelay(true);
                log(1, "connected to the Device Manager at " + host + ":" + port);
                return s;
            } catch (java.net.ConnectException e) {
                if (!told)
                    log(1, "waiting for the Device Manager at " + host + ":" + port);
                told = true;
            }
            try {
                Thread.sleep(1000);
            } catch (InterruptedException e) {
                throw new IOException("interrupted");
            }
        }
    }

    /* Sends 128/1 and reads packets until its reply; others are kept for the debugger. */
    static boolean vendorHandshake(DataInputStream in, OutputStream out, List<byte[]> early) throws IOException {
        byte[] id = ID.getBytes(StandardCharsets.UTF_8);
        ByteBuffer b = ByteBuffer.allocate(HEADER + 4 + id.length + 2);
        b.putInt(b.capacity()).putInt(OWN_ID).put((byte) 0).put((byte) VENDOR_SET).put((byte) VENDOR_HANDSHAKE);
        b.putInt(id.length).put(id).put((byte) MAJOR).put((byte) MINOR);
        out.write(b.array());
        log(2, "vendor handshake sent: \"" + ID + "\" " + MAJOR + "." + MINOR);
        for (;;) {
            byte[] p = readPacket(in);
            if (p == null) {
                log(1, "the Device Manager closed before the handshake reply");
                return false;
            }
            ByteBuffer r = ByteBuffer.wrap(p);
            if ((r.get(8) & FLAG_REPLY) == 0 || r.getInt(4) != OWN_ID) {
                early.add(p);
                continue;
            }
            int error = r.getShort(9) & 0xFFFF;
            if (error != 0) {
                System.err.println("kdp: the phone's VM refused the handshake, error " + error);
                return false;
            }
            try {
                r.position(HEADER);
                byte[] name = new byte[r.getInt()];
                r.get(name);
                log(1, "phone VM \"" + new String(name, StandardCharsets.UTF_8) + "\", optional commands 0x"
                        + Integer.toHexString(r.getInt()));
                return true;
            } catch (RuntimeException e) {
                System.err.println("kdp: the phone's handshake reply is malformed");
                return false;
            }
        }
    }

    static Socket acceptDebugger(ServerSocket listener) throws IOException {
        for (;;) {
            Socket s = listener.accept();
            byte[] h = new byte[HANDSHAKE.length];
            try {
                new DataInputStream(s.getInputStream()).readFully(h);
                if (java.util.Arrays.equals(h, HANDSHAKE)) {
                    s.getOutputStream().write(HANDSHAKE);
                    s.setTcpNoDelay(true);
                    log(1, "debugger attached from " + s.getRemoteSocketAddress());
                    return s;
                }
            } catch (EOFException e) {
                /* closed before the handshake: wait for the next one */
            }
            log(1, "not a JDWP debugger: " + s.getRemoteSocketAddress());
            s.close();
        }
    }

    /* Copies whole packets from one side to the other until one side closes; then closes both. */
    static void relay(String from, DataInputStream in, OutputStream out, Socket a, Socket b) {
        try {
            byte[] p;
            while ((p = readPacket(in)) != null) {
                ByteBuffer r = ByteBuffer.wrap(p);
                boolean reply = (r.get(8) & FLAG_REPLY) != 0;
                if (reply && r.getInt(4) == OWN_ID)
                    continue;
                if (verbose >= 4)
                    log(4, from + ": id " + r.getInt(4) + (reply ? " reply error " + (r.getShort(9) & 0xFFFF)
                            : " command " + (r.get(9) & 0xFF) + "/" + (r.get(10) & 0xFF)) + ", " + p.length + " bytes");
                out.write(p);
            }
            if (!closing)
                log(1, from + " closed");
        } catch (IOException e) {
            if (!closing)
                log(1, from + ": " + e.getMessage());
        }
        closing = true;
        close(a);
        close(b);
    }

    /* One whole packet, its length prefix included; null at the end of the stream. */
    static byte[] readPacket(DataInputStream in) throws IOException {
        int length;
        try {
            length = in.readInt();
        } catch (EOFException e) {
            return null;
        }
        if (length < HEADER || length > MAX_PACKET)
            throw new IOException("bad packet length " + length);
        byte[] p = new byte[length];
        ByteBuffer.wrap(p).putInt(length);
        in.readFully(p, 4, length - 4);
        return p;
    }

    static void close(Socket s) {
        try {
            s.close();
        } catch (IOException e) {
            /* already closed */
        }
    }

    static void log(int level, String text) {
        if (verbose >= level)
            System.out.println("kdp: " + text);
    }

    static void usage(String why) {
        System.err.println("kdp: " + why);
        System.err.println("usage: kdp.KdpAgent -l port -r host port [-v level] [-m] [-p] [-cp classpath]");
        System.exit(1);
    }
}
