// Test data generator: writes a small .blend in the 2.6x/2.7x layout BlendParser reads (12-byte header,
// blocks, a DNA1 catalog holding only the structs and fields used here, ENDB) and its placeholder texture:
// a two-triangle mesh object with normals and UVs whose material names the image //sample.png, and an
// armature object with bones root -> top -> RCollar -> Rfinger, root -> LPelvis -> LThigh,
// root -> RPelvis -> RThigh and one action keying root's location and top's quaternion at frames 0 and 12
// (30 / 1.25 = 24 fps). Content/sample.blend and Content/sample.png are SampleBlend.Write("Content").
// The extra file adds two rigged meshes, a second material array entry, a second armature with its own
// action and a two-dimensional char array.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace XNA.Blend.Tests
{
    /// <summary>
    /// Builds the whole file in one pass into Out; pointer fields hold addresses handed out by A,
    /// so a block can point at a block that is written later.
    /// </summary>
    public class SampleBlend
    {
        // Struct index = position; untyped blocks are read as struct 0, so Link comes first.
        static readonly string[] Structs =
        {
            "Link: Link *next, Link *prev",
            "ListBase: void *first, void *last",
            "ID: void *next, void *prev, char name[66], short flag",
            "RenderData: short frs_sec, short pad, float frs_sec_base, char views[2][8]",
            "Scene: ID id, ListBase base, RenderData r",
            "Base: Base *next, Base *prev, Object *object",
            "Object: ID id, void *adt, short type, short pad, void *data, ListBase defbase",
            "Mesh: ID id, void *adt, MPoly *mpoly, void *mtpoly, MLoop *mloop, MLoopUV *mloopuv, MVert *mvert, MDeformVert *dvert, Material **mat, int totvert, int totpoly, int totloop",
            "MVert: float co[3], short no[3], char flag, char bweight",
            "MPoly: int loopstart, int totloop, short mat_nr, char flag, char pad",
            "MLoop: int v, int e",
            "MLoopUV: float uv[2], int flag",
            "MDeformVert: MDeformWeight *dw, int totweight, int flag",
            "MDeformWeight: int def_nr, float weight",
            "bDeformGroup: bDeformGroup *next, bDeformGroup *prev, char name[64], char flag, char pad[7]",
            "Material: ID id, float alpha, float sss_col[3], MTex *mtex[18]",
            "MTex: short texco, short mapto, Tex *tex",
            "Tex: ID id, Image *ima",
            "Image: ID id, char name[1024]",
            "bArmature: ID id, ListBase bonebase",
            "Bone: Bone *next, Bone *prev, Bone *parent, ListBase childbase, char name[64], float head[3], float tail[3], float bone_mat[3][3], float length",
            "bAction: ID id, ListBase curves",
            "FCurve: FCurve *next, FCurve *prev, BezTriple *bezt, char *rna_path, int array_index, int totvert",
            "BezTriple: float vec[3][3], char ipo, char h1, char h2, char f1",
        };
        /// <summary>
        /// The basic types take the first five TYPE indices, so a struct's SDNA index is its Types
        /// index minus Simple.Length, as Block and Dna compute; their sizes are the 1, 2, 4, 4, 0
        /// table in Length.
        /// </summary>
        static readonly string[] Simple = { "char", "short", "int", "float", "void" };
        /// <summary>
        /// Base64 of the placeholder image that Write saves as sample.png unchanged.
        /// </summary>
        const string Png = "iVBORw0KGgoAAAANSUhEUgAAAAQAAAAECAIAAAAmkwkpAAAAD0lEQVR42mP4jwQYiOMAANuQL9HXPgz1AAAAAElFTkSuQmCC";

        /// <summary>
        /// Pointer size in bytes, 8 or 4: it sets pointer field widths in Length and S, the
        /// old-pointer width in block headers and the header's '-' or '_' character.
        /// </summary>
        readonly int P;
        /// <summary>
        /// TYPE table: the basic types, then struct names in Structs order; Block, Dna and Length
        /// find indices by name in this list.
        /// </summary>
        readonly List<string> Types = Simple.Concat(Structs.Select(s => s.Split(':')[0])).ToList();
        /// <summary>
        /// Key to old pointer; an entry is made the first time a key is used, so an address is
        /// fixed when it is first referenced, even before its block is written.
        /// </summary>
        readonly Dictionary<string, long> Addresses = new Dictionary<string, long>();
        readonly BinaryWriter Out = new BinaryWriter(new MemoryStream());

        /// <summary>
        /// Private: instances are made only through Write.
        /// </summary>
        SampleBlend(bool ptr64) { P = ptr64 ? 8 : 4; }

        /// <summary>Writes dir/sample.blend (8- or 4-byte pointers; one quad instead of two triangles, or the extra objects, if asked) and dir/sample.png.</summary>
        public static string Write(string dir, bool ptr64 = true, bool quad = false, bool extra = false)
        {
            var b = new SampleBlend(ptr64);
            File.WriteAllBytes(Path.Combine(dir, "sample.png"), Convert.FromBase64String(Png));
            string path = Path.Combine(dir, "sample.blend");
            File.WriteAllBytes(path, b.Build(quad, extra));
            return path;
        }

        byte[] Build(bool quad, bool extra)
        {
            // 7 + 1 + 1 + 3 = 12 header bytes; the 'v' marks little-endian, which matches
            // BinaryWriter, and 272 is the version digits.
            Out.Write(Encoding.ASCII.GetBytes("BLENDER" + (P == 8 ? "-" : "_") + "v272"));
            // Each name gets one Base block pointing at the Object block keyed "ob" + name; the
            // array order is the scene's base order.
            string[] objects = extra ? new[] { "mesh", "rig1", "rig2", "armature", "armature2" } : new[] { "mesh", "armature" };
            // views is char[2][8]: with extra the string fills the first entry as "L&R" plus five
            // NULs, then "<C>", and S zero-fills the last five bytes; null leaves all 16 bytes
            // zero.
            Block("SC", "scene", "Scene", S("Scene", "id", Id("SCScene"), "base", List("base0", "base" + (objects.Length - 1)),
                "r", S("RenderData", "frs_sec", 30, "frs_sec_base", 1.25f, "views", extra ? "L&R\0\0\0\0\0<C>" : null)));
            // A doubly linked Base list: the first has prev 0 and the last has next 0.
            for (int i = 0; i < objects.Length; i++)
                Block("DATA", "base" + i, "Base", S("Base", "next", i + 1 < objects.Length ? A("base" + (i + 1)) : 0,
                    "prev", i > 0 ? A("base" + (i - 1)) : 0, "object", A("ob" + objects[i])));

            // With extra the mesh's material pointer array gets "plain" as a second entry.
            MeshObject("mesh", "Plane", quad, true, new string[0], extra ? new[] { "material", "plain" } : new[] { "material" });
            // Only the first of the 18 mtex slots is set; S writes zero pointers for the rest.
            Block("MA", "material", "Material", S("Material", "id", Id("MAMaterial"), "alpha", 0.5f,
                "sss_col", new[] { 0.8f, 0.6f, 0.4f }, "mtex", new[] { A("mtex") }));
            // Material -> MTex -> Tex -> Image: the chain that leads from the material's first
            // texture slot to the image block.
            Block("DATA", "mtex", "MTex", S("MTex", "texco", 16, "mapto", 1, "tex", A("tex")));
            Block("TE", "tex", "Tex", S("Tex", "id", Id("TETexture"), "ima", A("image")));
            Block("IM", "image", "Image", S("Image", "id", Id("IMsample.png"), "name", "//sample.png"));
            if (extra)
            {
                // Two rigged meshes with their own vertex groups; rig1 has no UV map and a material with no texture.
                MeshObject("rig1", "Rig1", false, false, new[] { "root", "top" }, "plain");
                // One group only, so vertex % 1 puts all four vertices in group 0.
                MeshObject("rig2", "Rig2", false, true, new[] { "RThigh" }, "material");
                // No mtex given, so every texture pointer of this material is zero.
                Block("MA", "plain", "Material", S("Material", "id", Id("MAPlain"), "alpha", 1f));
            }

            // Parent indices, -1 for none: e.g. RCollar (2) hangs under top (1), and top, LPelvis
            // and RPelvis all have parent 0, so they become siblings.
            ArmatureObject("armature", "Armature", new[] { "root", "top", "RCollar", "Rfinger", "LPelvis", "LThigh", "RPelvis", "RThigh" },
                new[] { -1, 0, 1, 2, 0, 4, 0, 6 });
            // One action: root location (0 -> 1, 2, 3) and top quaternion (identity -> 90 degrees about Z).
            var curves = new List<(string path, int index, float from, float to)>();
            // Location curves for indices 0..2 go from 0 to 1, 2 and 3.
            for (int i = 0; i < 3; i++)
                curves.Add(("pose.bones[\"root\"].location", i, 0, i + 1));
            // Index 0 starts at 1 and the others at 0, so the order is w, x, y, z; cos 45° = sin
            // 45° ≈ 0.70710677 gives a 90° turn about Z.
            float[] q = { 0.70710677f, 0, 0, 0.70710677f };
            for (int i = 0; i < 4; i++)
                curves.Add(("pose.bones[\"top\"].rotation_quaternion", i, i == 0 ? 1 : 0, q[i]));
            Action("action", "Action", curves);
            // A second armature, which also has a bone root, has an action of its own.
            if (extra)
            {
                // Both armatures have a bone named root; only bone names and parents differ.
                ArmatureObject("armature2", "Armature2", new[] { "root", "tail" }, new[] { -1, 0 });
                Action("action2", "Action2", new[] { ("pose.bones[\"tail\"].location", 0, 0f, 1f) }.ToList());
            }

            // The catalog goes out as one item of struct 0, so its header count is 1 and its
            // length is the whole catalog.
            Block("DNA1", "dna", "Link", Dna());
            // No items: length 0, old pointer 0, count 0.
            Block("ENDB", null, "Link");
            return ((MemoryStream)Out.BaseStream).ToArray();
        }

        // A mesh object: a square in the XY plane, as two triangles (or one quad), each vertex weighing 1 in
        // group (vertex % groups) when it has groups.
        void MeshObject(string key, string name, bool quad, bool uv, string[] groups, params string[] materials)
        {
            // defbase is written only when there are groups; otherwise S leaves the ListBase zero.
            Block("OB", "ob" + key, "Object", S("Object", "id", Id("OB" + name), "type", 1, "data", A(key),
                "defbase", groups.Length > 0 ? List(key + "group0", key + "group" + (groups.Length - 1)) : null));
            int sides = quad ? 4 : 3;
            // Triangles (0,1,2) and (0,2,3) split the square along the 0-2 diagonal; the quad uses
            // the corners in order.
            int[] loops = quad ? new[] { 0, 1, 2, 3 } : new[] { 0, 1, 2, 0, 2, 3 };
            float[][] co = { new[] { -1f, -1, 0 }, new[] { 1f, -1, 0 }, new[] { 1f, 1, 0 }, new[] { -1f, 1, 0 } };
            // totpoly is 6 / 3 = 2 triangles or 4 / 4 = 1 quad; mtpoly stays zero, and mloopuv and
            // dvert are zero when absent.
            Block("ME", key, "Mesh", S("Mesh", "id", Id("ME" + name), "mpoly", A(key + "mpoly"), "mloop", A(key + "mloop"),
                "mloopuv", uv ? A(key + "mloopuv") : 0, "mvert", A(key + "mvert"), "dvert", groups.Length > 0 ? A(key + "dvert") : 0,
                "mat", A(key + "mat"), "totvert", 4, "totpoly", loops.Length / sides, "totloop", loops.Length));
            // Every normal is +Z, written at the largest short value, 32767.
            Block("DATA", key + "mvert", "MVert", co.Select(c => S("MVert", "co", c, "no", new short[] { 0, 0, 32767 })).ToArray());
            // Polygon p starts at loop p * sides, e.g. the second triangle at loop 3.
            Block("DATA", key + "mpoly", "MPoly", Enumerable.Range(0, loops.Length / sides).Select(p => S("MPoly", "loopstart", p * sides, "totloop", sides)).ToArray());
            Block("DATA", key + "mloop", "MLoop", loops.Select(v => S("MLoop", "v", v)).ToArray());
            if (uv)
                Block("DATA", key + "mloopuv", "MLoopUV", loops.Select(v => S("MLoopUV", "uv", new[] { (co[v][0] + 1) / 2, (co[v][1] + 1) / 2 })).ToArray());
            // A bare pointer array, one P-byte item per material, so its header count equals the
            // number of materials; it is typed as struct 0 because it has no struct of its own.
            Block("DATA", key + "mat", "Link", materials.SelectMany(m => Ptr(A(m))).ToArray());
            for (int g = 0; g < groups.Length; g++)
                Block("DATA", key + "group" + g, "bDeformGroup", S("bDeformGroup", "next", g + 1 < groups.Length ? A(key + "group" + (g + 1)) : 0,
                    "prev", g > 0 ? A(key + "group" + (g - 1)) : 0, "name", groups[g]));
            if (groups.Length > 0)
            {
                // One MDeformVert per vertex, each pointing to its own single MDeformWeight block.
                Block("DATA", key + "dvert", "MDeformVert", co.Select((c, v) => S("MDeformVert", "dw", A(key + "dw" + v), "totweight", 1)).ToArray());
                // With groups root and top, vertices 0 and 2 go to root and vertices 1 and 3 go to
                // top.
                for (int v = 0; v < co.Length; v++)
                    Block("DATA", key + "dw" + v, "MDeformWeight", S("MDeformWeight", "def_nr", v % groups.Length, "weight", 1f));
            }
        }

        // An armature object: bones linked through parent, next/prev and childbase.
        void ArmatureObject(string key, string name, string[] bones, int[] parent)
        {
            // Object type 25 here against 1 for meshes.
            Block("OB", "ob" + key, "Object", S("Object", "id", Id("OB" + name), "type", 25, "data", A(key)));
            // Index -1 maps to a zero pointer.
            Func<int, long> bone = i => i < 0 ? 0 : A(key + "bone" + i);
            // bonebase lists only bone 0, the one bone with parent -1 in both calls.
            Block("AR", key, "bArmature", S("bArmature", "id", Id("AR" + name), "bonebase", List(key + "bone0", key + "bone0")));
            for (int i = 0; i < bones.Length; i++)
            {
                // Bones sharing this parent, in index order, e.g. 1, 4, 6 under root; the position
                // in this list gives next and prev.
                var sib = Enumerable.Range(0, bones.Length).Where(j => parent[j] == parent[i]).ToList();
                // DefaultIfEmpty(-1) gives a leaf bone zero childbase pointers.
                var kids = Enumerable.Range(0, bones.Length).Where(j => parent[j] == i).DefaultIfEmpty(-1);
                int k = sib.IndexOf(i);
                // Each bone has a zero head, tail (0,1,0), identity bone_mat and length 1.
                Block("DATA", key + "bone" + i, "Bone", S("Bone", "next", bone(k + 1 < sib.Count ? sib[k + 1] : -1),
                    "prev", bone(k > 0 ? sib[k - 1] : -1), "parent", bone(parent[i]),
                    "childbase", S("ListBase", "first", bone(kids.First()), "last", bone(kids.Last())), "name", bones[i],
                    "tail", new[] { 0f, 1, 0 }, "bone_mat", new[] { 1f, 0, 0, 0, 1, 0, 0, 0, 1 }, "length", 1f));
            }
        }

        // An action whose curves key frames 0 and 12.
        void Action(string key, string name, List<(string path, int index, float from, float to)> curves)
        {
            int n = curves.Count;
            Block("AC", key, "bAction", S("bAction", "id", Id("AC" + name), "curves", List(key + "fc0", key + "fc" + (n - 1))));
            for (int i = 0; i < n; i++)
            {
                string fc = key + "fc" + i;
                // Curves form a doubly linked list in the order given, each with two keys.
                Block("DATA", fc, "FCurve", S("FCurve", "next", i + 1 < n ? A(key + "fc" + (i + 1)) : 0, "prev", i > 0 ? A(key + "fc" + (i - 1)) : 0,
                    "bezt", A(fc + "bezt"), "rna_path", A(fc + "path"), "array_index", curves[i].index, "totvert", 2));
                // Each key gets handles one frame to its left and right at the same value, e.g.
                // frame 12 with value 3 gives (11,3,0), (12,3,0), (13,3,0).
                Block("DATA", fc + "bezt", "BezTriple", new[] { (0f, curves[i].from), (12f, curves[i].to) }
                    .Select(k => S("BezTriple", "vec", new[] { k.Item1 - 1, k.Item2, 0, k.Item1, k.Item2, 0, k.Item1 + 1, k.Item2, 0 }, "h1", 1, "h2", 1)).ToArray());
                byte[] s = Encoding.ASCII.GetBytes(curves[i].path);
                // Pads to a multiple of 4 with 1 to 4 zero bytes, so the path is always
                // NUL-terminated; e.g. pose.bones["root"].location is 27 bytes and gets 1 zero.
                Block("DATA", fc + "path", "Link", s.Concat(new byte[4 - s.Length % 4]).ToArray());
            }
        }

        // code[4], length, old pointer, SDNA struct index, count, data
        void Block(string code, string key, string type, params byte[][] items)
        {
            // E.g. "SC" becomes "SC\0\0".
            Out.Write(Encoding.ASCII.GetBytes(code.PadRight(4, '\0')));
            Out.Write(items.Sum(i => i.Length));
            Out.Write(Ptr(key == null ? 0 : A(key)));
            // E.g. Link gives index 5 - 5 = 0.
            Out.Write(Types.IndexOf(type) - Simple.Length);
            Out.Write(items.Length);
            foreach (byte[] i in items)
                Out.Write(i);
        }

        /// <summary>
        /// A new key gets a base (0x7F0000000000 for 8-byte pointers, else 0) + 0x10000 + 0x100 ×
        /// keys so far, e.g. the third new key in 4-byte mode gets 0x10200.
        /// </summary>
        long A(string key) => Addresses.TryGetValue(key, out long a) ? a : Addresses[key] = (P == 8 ? 0x7F0000000000 : 0) + 0x10000 + 0x100 * Addresses.Count;

        /// <summary>
        /// In 4-byte mode the address is cut to an int.
        /// </summary>
        byte[] Ptr(long a) => P == 8 ? BitConverter.GetBytes(a) : BitConverter.GetBytes((int)a);

        /// <summary>
        /// An ID with only its name set; the pointers and flag stay zero.
        /// </summary>
        byte[] Id(string name) => S("ID", "name", name);

        byte[] List(string first, string last) => S("ListBase", "first", A(first), "last", A(last));

        /// <summary>
        /// Splits "Type: t n, ..." into (type, name) pairs; names keep '*' and brackets, e.g.
        /// ("Bone", "*next") or ("float", "bone_mat[3][3]").
        /// </summary>
        static (string type, string name)[] Fields(string type) =>
            Structs.First(s => s.Split(':')[0] == type).Split(':')[1].Split(',').Select(f => f.Trim().Split(' ')).Select(f => (f[0], f[1])).ToArray();

        int Length(string type, string name)
        {
            // Product of the array sizes, 1 when there are none, e.g. bone_mat[3][3] gives 9.
            int count = Regex.Matches(name, @"\[(\d+)\]").Aggregate(1, (c, m) => c * int.Parse(m.Groups[1].Value));
            // Pointers, "**mat" included, are P bytes each, so *mtex[18] takes 18 × P.
            if (name.StartsWith("*"))
                return P * count;
            int i = Array.IndexOf(Simple, type);
            // Struct sizes are the plain sum of their fields, without alignment padding; Dna calls
            // Length(x, x), where the name has no brackets or '*', so it gets the size of one
            // value.
            return count * (i >= 0 ? new[] { 1, 2, 4, 4, 0 }[i] : Fields(type).Sum(f => Length(f.type, f.name)));
        }

        // The bytes of one struct: the named fields from the name/value pairs, zeros for the rest.
        byte[] S(string type, params object[] pairs)
        {
            var ms = new MemoryStream();
            var w = new BinaryWriter(ms);
            foreach (var (ft, fn) in Fields(type))
            {
                long start = ms.Position;
                // Pair keys are matched against the field name with '*' and array sizes removed,
                // e.g. "*mtex[18]" matches "mtex"; -1 means the field is not given and is left
                // zero.
                int at = Enumerable.Range(0, pairs.Length / 2).FirstOrDefault(i => (string)pairs[2 * i] == fn.Trim('*').Split('[')[0], -1);
                object v = at >= 0 ? pairs[2 * at + 1] : null;
                // Byte arrays, such as nested structs from S or Id, are copied as they are;
                // strings are written without a terminator and the padding supplies the NUL; other
                // values, single or arrays, are converted per element by field type.
                if (v is byte[] bytes)
                    w.Write(bytes);
                else if (v is string str)
                    w.Write(Encoding.ASCII.GetBytes(str));
                else if (v != null)
                    foreach (object x in v as Array ?? new[] { v })
                    {
                        if (fn.StartsWith("*")) w.Write(Ptr(Convert.ToInt64(x)));
                        else if (ft == "char") w.Write(Convert.ToByte(x));
                        else if (ft == "short") w.Write(Convert.ToInt16(x));
                        else if (ft == "int") w.Write(Convert.ToInt32(x));
                        else w.Write(Convert.ToSingle(x));
                    }
                // Zero-fills up to the field's size; a value longer than the field gives a
                // negative size and throws.
                w.Write(new byte[Length(ft, fn) - (ms.Position - start)]);
            }
            return ms.ToArray();
        }

        // SDNA, NAME, TYPE, TLEN, STRC; each section padded to 4 bytes.
        byte[] Dna()
        {
            var fields = Structs.Select(s => Fields(s.Split(':')[0])).ToArray();
            // Names are shared across structs, e.g. one "*next" entry for all.
            var names = fields.SelectMany(f => f.Select(x => x.name)).Distinct().ToList();
            var ms = new MemoryStream();
            var w = new BinaryWriter(ms);
            // (4 - pos % 4) % 4 writes nothing when the position is already aligned.
            Action pad = () => w.Write(new byte[(4 - ms.Position % 4) % 4]);
            w.Write(Encoding.ASCII.GetBytes("SDNANAME"));
            w.Write(names.Count);
            names.ForEach(x => w.Write(Encoding.ASCII.GetBytes(x + "\0")));
            pad();
            w.Write(Encoding.ASCII.GetBytes("TYPE"));
            w.Write(Types.Count);
            Types.ForEach(x => w.Write(Encoding.ASCII.GetBytes(x + "\0")));
            pad();
            w.Write(Encoding.ASCII.GetBytes("TLEN"));
            // Length(x, x) gives each type's size, with void as 0.
            Types.ForEach(x => w.Write((short)Length(x, x)));
            pad();
            w.Write(Encoding.ASCII.GetBytes("STRC"));
            w.Write(Structs.Length);
            for (int i = 0; i < Structs.Length; i++)
            {
                // Matches the struct's index in Types.
                w.Write((short)(Simple.Length + i));
                w.Write((short)fields[i].Length);
                foreach (var (ft, fn) in fields[i])
                {
                    // Each field is a pair of type index and name index into the tables above.
                    w.Write((short)Types.IndexOf(ft));
                    w.Write((short)names.IndexOf(fn));
                }
            }
            return ms.ToArray();
        }
    }
}
