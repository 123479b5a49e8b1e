/*
 * Gathers string constants for the lua bundle. BundleName gives the bundle, and each other field
 * gives one lower-case asset name within it. Nothing here runs: callers only read the fields.
 * Because the fields are const, the C# compiler copies each value into the calling code, so a
 * changed value reaches another assembly only once that assembly is rebuilt as well.
 */
namespace QAssetBundle
{
    /// <summary>
    /// The class has no instance members, so creating an instance gives nothing; the fields are
    /// read through the type name, as in Lua.UTIL.
    /// </summary>
    public class Lua
    {
        /// <summary>
        /// BundleName is the only field whose name does not mirror its value, since it names the
        /// bundle rather than an asset inside it.
        /// </summary>
        public const string BundleName = "lua";
        /// <summary>
        /// Each asset field below is named as its value in upper case, so BUILD holds "build";
        /// keeping that pairing lets a reader find the field from the asset name alone.
        /// </summary>
        public const string BUILD = "build";
        public const string UTIL = "util";
        public const string EVENT = "event";
        public const string DELAYTIMER = "delaytimer";
        public const string FRAMETIMER = "frametimer";
        public const string KTJSON = "ktjson";
        public const string LUAEXTENSION = "luaextension";
        public const string TIMERMGR = "timermgr";
        public const string VTIMER = "vtimer";
        public const string DEFINE = "define";
        public const string EVENTLIB = "eventlib";
        public const string EVENTS = "events";
        public const string FSM = "fsm";
        public const string FUNCTION = "function";
        public const string ISTATE = "istate";
        public const string STATEMACHINE = "statemachine";
        public const string INIT = "init";
        public const string COMMANDCONST = "commandconst";
        public const string COMMANDMANAGER = "commandmanager";
        public const string CONTROLLER = "controller";
        public const string ICOMMAND = "icommand";
        public const string HASHMAP = "hashmap";
        public const string LINKEDLIST = "linkedlist";
        public const string LOCALSTORAGE = "localstorage";
        public const string QUEUE = "queue";
        public const string SIMPLETREE = "simpletree";
        public const string STACK = "stack";
        public const string STASHMGR = "stashmgr";
        public const string LUABEHAVIOUR = "luabehaviour";
        public const string MSGDISPATCHER = "msgdispatcher";
        public const string UTILITY = "utility";
        public const string TESTVIEW = "testview";
        public const string BC = "bc";
        public const string BCSAVE = "bcsave";
        /// <summary>
        /// The DIS_ entries keep their underscore in both field and value, as TEXT_FORMAT and
        /// TYPE_CHECKERS do further down, so the pairing also holds for names with underscores.
        /// </summary>
        public const string DIS_ARM = "dis_arm";
        public const string DIS_ARM64 = "dis_arm64";
        public const string DIS_ARM64BE = "dis_arm64be";
        public const string DIS_MIPS = "dis_mips";
        public const string DIS_MIPS64 = "dis_mips64";
        public const string DIS_MIPS64EL = "dis_mips64el";
        public const string DIS_MIPSEL = "dis_mipsel";
        public const string DIS_PPC = "dis_ppc";
        public const string DIS_X64 = "dis_x64";
        public const string DIS_X86 = "dis_x86";
        public const string DUMP = "dump";
        /// <summary>
        /// P holds "p" and V holds "v", each the upper-case form of its own value like every other
        /// entry.
        /// </summary>
        public const string P = "p";
        public const string V = "v";
        public const string VMDEF = "vmdef";
        public const string ZONE = "zone";
        public const string LIST = "list";
        public const string RE = "re";
        public const string LTN12 = "ltn12";
        public const string MIME = "mime";
        /// <summary>
        /// No two fields share a value, but near pairs such as FUNCTION and FUNCTIONS, EVENT and
        /// EVENTS, or TIMER and TIMERMGR differ only by trailing letters, so pick carefully.
        /// </summary>
        public const string FUNCTIONS = "functions";
        public const string STRICT = "strict";
        public const string UTF8 = "utf8";
        public const string CONTAINERS = "containers";
        public const string DECODER = "decoder";
        public const string DESCRIPTOR = "descriptor";
        public const string ENCODER = "encoder";
        public const string LISTENER = "listener";
        public const string PROTOBUF = "protobuf";
        public const string TEXT_FORMAT = "text_format";
        public const string TYPE_CHECKERS = "type_checkers";
        public const string WIRE_FORMAT = "wire_format";
        public const string SLOT = "slot";
        public const string SOCKET = "socket";
        public const string FTP = "ftp";
        public const string HEADERS = "headers";
        public const string HTTP = "http";
        public const string MBOX = "mbox";
        public const string SMTP = "smtp";
        public const string TP = "tp";
        public const string URL = "url";
        public const string COROUTINE = "coroutine";
        public const string BINDINGFLAGS = "bindingflags";
        public const string TIMER = "timer";
        public const string VALUETYPE = "valuetype";
        public const string TOLUA = "tolua";
        public const string TYPEOF = "typeof";
        public const string BOUNDS = "bounds";
        public const string COLOR = "color";
        public const string LAYERMASK = "layermask";
        public const string MATHF = "mathf";
        public const string PLANE = "plane";
        public const string PROFILER = "profiler";
        public const string QUATERNION = "quaternion";
        public const string RAY = "ray";
        public const string RAYCASTHIT = "raycasthit";
        public const string TIME = "time";
        public const string TOUCH = "touch";
        /// <summary>
        /// VECTOR2 to VECTOR4 carry their digit into the field name, as LTN12 and UTF8 do, which a
        /// C# identifier allows after its first character.
        /// </summary>
        public const string VECTOR2 = "vector2";
        public const string VECTOR3 = "vector3";
        public const string VECTOR4 = "vector4";
    }
}
