/*
 * Converts a Blender file into an XNA content-pipeline node tree. Parse loads the file, gets its
 * XML form and, when a context is given, writes that XML to disk. It then calls ParseScene, which
 * reads the frame rate and every pose channel matrix. ParseScene then follows the scene's list of
 * bases, giving mesh objects to ParseMesh and armature objects to ParseArmature; each appends its
 * result to RootContent. Links between blocks are pointer strings matched against FileBlock
 * OldPointer attributes. ParseArmature fills BoneMatrix and ParentBone through ParseChildBones
 * before ParseAction reads them, so bones must be parsed before actions.
 */
using System;
using System.Xml;
using System.IO;
using System.Diagnostics;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Content.Pipeline;
using Microsoft.Xna.Framework.Content.Pipeline.Graphics;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;

namespace XNA.Blend.Parser
{
    internal class BlendParser
    {
        #region Fields
        /// <summary>
        /// The node Parse returns; each parsed mesh and armature is added to it as a direct child.
        /// </summary>
        private NodeContent RootContent;
        /// <summary>
        /// Null when Parse gets no importer context; the log helpers and the XML dump are then
        /// skipped.
        /// </summary>
        private ContentImporterContext ImporterContext;
        /// <summary>
        /// Its SourceFilename is the base folder for texture paths and appears in log messages; it
        /// is also given to materials as their identity.
        /// </summary>
        private ContentIdentity MainID;
        private SDNACatalog SDNACatalog;
        /// <summary>
        /// The XML form of the blend file, which every block lookup in this class searches.
        /// </summary>
        private BlendDocument XmlDocument;
        /// <summary>
        /// Pose channel name to pose_mat, filled by ParseScene for all armatures before any object
        /// is parsed.
        /// </summary>
        private Dictionary<string, Matrix> PoseMatrix = new Dictionary<string, Matrix>();
        /// <summary>
        /// Pose channel name to chan_mat, filled alongside PoseMatrix.
        /// </summary>
        private Dictionary<string, Matrix> ChannelMatrix = new Dictionary<string, Matrix>();
        /// <summary>
        /// Bone name to rest transform for the armature being parsed, built by ParseChildBones;
        /// ParseAction keeps only curves whose bone is a key here.
        /// </summary>
        private Dictionary<string, Matrix> BoneMatrix = new Dictionary<string, Matrix>();
        /// <summary>
        /// Bone name to parent bone name, with the empty string for a top-level bone.
        /// </summary>
        private Dictionary<string, string> ParentBone = new Dictionary<string, string>();
        /// <summary>
        /// Converts frame numbers into keyframe times. It stays 24 until ParseScene sets it to
        /// frs_sec / frs_sec_base, e.g. 30 / 1.001 gives about 29.97.
        /// </summary>
        private float AnimationFPS = 24;
        #endregion

        #region Load
        /// <summary>
        /// Entry point. ImporterContext is set first so the log calls below work, and the loader
        /// must Load before GetCatalog and Transform2Xml can give results.
        /// </summary>
        internal NodeContent Parse(string path, ContentImporterContext context, ContentIdentity id)
        {
            var sw = Stopwatch.StartNew();
            ImporterContext = context;
            MainID = id;
            LogDelimiter();
            this.Log("parsing file [{0}]", path);

            BlendLoader loader = new BlendLoader();
            loader.Load(path);

            RootContent = new NodeContent();
            RootContent.Name = Path.GetFileNameWithoutExtension(path);

            SDNACatalog = loader.GetCatalog();
            XmlDocument = loader.Transform2Xml();

            if (context != null)
            {
                // The path is plain concatenation, so IntermediateDirectory needs a trailing
                // separator for the dump to land inside it; e.g. "obj/" + "model.blend" +
                // ".dump.xml".
                string dumppath = context.IntermediateDirectory + Path.GetFileName(path) + ".dump.xml";
                // MonoGame creates the intermediate folder only after the import, so on a clean
                // build it does not exist yet here.
                Directory.CreateDirectory(context.IntermediateDirectory);
                XmlDocument.Save(dumppath);
                this.Log("dumped xml representation of blend file [" + dumppath + "]");
            }

            // Fills RootContent with meshes and armatures; the shared dictionaries are filled
            // during this call.
            ParseScene();
            sw.Stop();
            this.Log(" time elapsed: {0}", sw.Elapsed.ToString());
            LogDelimiter();
            return RootContent;
        }
        #endregion Load

        #region Parsing

        /// <summary>
        /// Builds one MeshContent with MeshBuilder. All vertex channels are created before the
        /// first AddTriangleVertex. For each loop, the channel data is set first and
        /// AddTriangleVertex is called after it, because that call commits the values set for the
        /// vertex.
        /// </summary>
        private void ParseMesh(XmlElement elemMesh, XmlElement elemAnim, XmlElement elemObj)
        {
            if (elemMesh != null)
            {
                // ParseBlendName drops the first two characters of the id name before it becomes
                // the mesh name.
                MeshBuilder MeshBuild = MeshBuilder.StartMesh(this.ParseBlendName(elemMesh["id"]["name"]));
                Log("parsing mesh [" + MeshBuild.Name + "]");

                int weightchannel = -1;
                // A weight channel is made only if this mesh has deform vertices; weights[cli] then
                // needs a deform vertex for every position.
                if (XmlDocument.FindFileBlock("DATA", "MDeformVert", elemMesh["dvert"].InnerText) != null)
                {
                    // If there are no deform vertices, weightchannel stays -1 and the triangle
                    // loop sets no weights.
                    weightchannel = MeshBuild.CreateVertexChannel<BoneWeightCollection>(VertexChannelNames.Weights());
                }
                List<BoneWeightCollection> weights = new List<BoneWeightCollection>();

                int normalchannel = MeshBuild.CreateVertexChannel<Vector3>(VertexChannelNames.Normal());
                int textchannel = MeshBuild.CreateVertexChannel<Vector2>(VertexChannelNames.TextureCoordinate(0));

                List<Vector3> vertpositions = new List<Vector3>();
                List<uint> indicies = new List<uint>();
                List<Vector3> normals = new List<Vector3>();
                List<Vector2> texturecoords = new List<Vector2>();

                // A pointer to a Link block; the first pointer entry of that block is the
                // material's address.
                string materialid = elemMesh["mat"].InnerText;

                //Material-Parsing
                XmlElement matlink = XmlDocument.FindFileBlock("DATA", "Link", materialid);
                string matloc = null;
                if (matlink != null)
                {
                    XmlElement matloc1 = (XmlElement)matlink.SelectSingleNode("Pointer/Entry[@Index='0']");
                    if (matloc1 != null)
                    {
                        matloc = matloc1.InnerText;
                    }
                }
                if (!string.IsNullOrEmpty(matloc))
                {
                    // Finds the material among MA blocks by its old pointer.
                    XmlElement material = (XmlElement)XmlDocument.DocumentElement.SelectSingleNode("//FileBlock[@Code='MA' and @OldPointer='" + matloc + "']/Material");
                    BasicMaterialContent BMat = new BasicMaterialContent();
                    BMat.Name = ParseBlendName(material["id"]["name"]);
                    BMat.Identity = MainID;
                    // Diffuse comes from sss_col and alpha is parsed with the invariant culture;
                    // emissive and specular are set to zero.
                    BMat.DiffuseColor = ParseVector3(material["sss_col"].InnerText);
                    BMat.EmissiveColor = Vector3.Zero;
                    BMat.Alpha = float.Parse(material["alpha"].InnerText, CultureInfo.InvariantCulture);
                    BMat.SpecularColor = Vector3.Zero;

                    // Only the first pointer in the mtex list is looked up, so only the first
                    // texture slot can give a texture.
                    string[] tmp = material["mtex"].InnerText.Split(new[] { ',' });
                    XmlElement mtex = (XmlElement)XmlDocument.DocumentElement.SelectSingleNode("//FileBlock[@Code='DATA' and @OldPointer='" + tmp[0] + "']/MTex");
                    // A material with no texture slot keeps no texture.
                    if (mtex != null)
                    {
                        XmlElement tex = (XmlElement)XmlDocument.DocumentElement.SelectSingleNode("//FileBlock[@Code='TE' and @OldPointer='" + mtex["tex"].InnerText + "']/Tex");
                        XmlElement image = (XmlElement)XmlDocument.DocumentElement.SelectSingleNode("//FileBlock[@Code='IM' and @OldPointer='" + tex["ima"].InnerText + "']/Image");
                        string loc = image["name"].InnerText;
                        // Joins the blend file's folder with the image name after every "//" is
                        // removed; e.g. "//tex/wood.png" next to "C:\m\a.blend" gives
                        // "C:\m\tex/wood.png".
                        loc = Path.GetDirectoryName(MainID.SourceFilename) + Path.DirectorySeparatorChar + loc.Replace("//", "");
                        ExternalReference<TextureContent> data = new ExternalReference<TextureContent>();
                        data.Filename = loc;


                        // The "Texture" key is the one BasicMaterialContent.Texture reads, and the
                        // opaque entry ties it to the TextureCoordinate0 channel created above.
                        BMat.Textures.Add("Texture", data);
                        BMat.Texture.OpaqueData.Add("TextureCoordinate", "TextureCoordinate0");
                    }
                    MeshBuild.SetMaterial(BMat);

                }
                else
                {
                    Log("Mesh [{0}] has no valid Material!", MeshBuild.Name);
                }

                //Vertices and their nesecary attributes
                XmlNodeList vertexlist = XmlDocument.FindFileBlocks("DATA", "MVert", elemMesh["mvert"].InnerText);
                // Each FindFileBlocks call returns the array elements behind a pointer in the
                // mesh. Loops (MLoop) and loop UVs (MLoopUV) are indexed together, and MPoly is
                // used only for the triangle check.
                XmlNodeList defvertlist = XmlDocument.FindFileBlocks("DATA", "MDeformVert", elemMesh["dvert"].InnerText);
                XmlNodeList tristrips = XmlDocument.FindFileBlocks("DATA", "MPoly", elemMesh["mpoly"].InnerText);
                XmlNodeList triverts = XmlDocument.FindFileBlocks("DATA", "MLoop", elemMesh["mloop"].InnerText);
                XmlNodeList trivertuvs = XmlDocument.FindFileBlocks("DATA", "MLoopUV", elemMesh["mloopuv"].InnerText);
                XmlNodeList textcoords = XmlDocument.FindFileBlocks("DATA", "MTexPoly", elemMesh["mtpoly"].InnerText);


                //positions >> BLENDER Z is UP; XNA Y is UP >> TAKE attention

                int[] posindex = new int[vertexlist.Count];
                // posindex[i] holds the builder position index for MVert i, so loops can turn a
                // vertex number into a builder position.
                int[] norindex = new int[vertexlist.Count];
                int index = 0;
                // Positions are passed on unchanged, so no axis swap happens in this loop.
                foreach (XmlElement vert in vertexlist)
                {
                    Vector3 co = ParseVector3(vert["co"].InnerText);
                    Vector3 normal = ParseVector3(vert["no"].InnerText);
                    normal.Normalize(); //XnaNormalHack

                    vertpositions.Add(co);
                    normals.Add(normal);

                    // Positions are created in MVert order, which keeps posindex aligned with the
                    // loop "v" numbers.
                    posindex[index] = MeshBuild.CreatePosition(co);

                    index++;

                }

                //vertex-weights: the groups of this mesh's object, in the order of its defbase list
                List<string> groupnames = new List<string>();
                // Walks the object's deform group list through its next pointers, so groupnames[i]
                // is the group that def_nr i refers to.
                XmlElement group = XmlDocument.FindFileBlock("DATA", "bDeformGroup", elemObj["defbase"]["first"].InnerText);
                while (group != null)
                {
                    groupnames.Add(group["name"].InnerText);
                    group = XmlDocument.FindFileBlock("DATA", "bDeformGroup", group["next"].InnerText);
                }

                // One collection per deform vertex, in MDeformVert order, so weights[i] belongs to
                // vertex i just as normals[i] does.
                foreach (XmlElement defvert in defvertlist)
                {
                    XmlNodeList defweights = XmlDocument.FindFileBlocks("DATA", "MDeformWeight", defvert["dw"].InnerText);
                    BoneWeightCollection BW = new BoneWeightCollection();
                    foreach (XmlElement weight in defweights)
                    {
                        // An index past the end of groupnames throws here.
                        int number = int.Parse(weight["def_nr"].InnerText);
                        float amount = float.Parse(weight["weight"].InnerText, CultureInfo.InvariantCulture);
                        // Values above 1 are clamped to 1, e.g. 1.2 becomes 1. Nothing else is
                        // clamped or normalized here.
                        if (amount > 1)
                        {
                            amount = 1;
                        }

                        // def_nr indexes the object's deform groups.
                        BW.Add(new BoneWeight(groupnames[number], amount));

                    }
                    weights.Add(BW);
                }

                //vertexorder and indices
                foreach (XmlElement tristrip in tristrips)
                {
                    // Each polygon must have three loops; a quad with totloop 4 stops the import.
                    if (int.Parse(tristrip["totloop"].InnerText) != 3)
                        throw new System.Exception("Only Trianglelist-Polygons are supportet! Triangulate your model first (Ctrl-T in Edit-Mode)!");
                }
                index = 0;

                // MeshBuilder reverses the vertex order of each triangle built after this point.
                MeshBuild.SwapWindingOrder = true;
                foreach (XmlElement triangle in triverts)
                {
                    // UV loops and vertex loops are read in parallel by position, so both lists
                    // must hold the same number of entries in the same order; a mesh without a UV
                    // map gets zero UVs.
                    XmlElement triangleuv = (XmlElement)trivertuvs[index];

                    // The MVert index of this loop, used to select the normal, the weights and the
                    // position.
                    int cli = int.Parse(triangle["v"].InnerText);
                    if (weightchannel >= 0)
                        MeshBuild.SetVertexChannelData(weightchannel, weights[cli]);

                    MeshBuild.SetVertexChannelData(normalchannel, normals[cli]);

                    Vector2 uvc = triangleuv != null ? ParseVector2(triangleuv["uv"].InnerText) : Vector2.Zero;
                    // Flips V, e.g. 0.25 becomes 0.75, which turns Blender's bottom-up V into the
                    // top-down V of XNA textures.
                    uvc.Y = 1 - uvc.Y;
                    MeshBuild.SetVertexChannelData(textchannel, uvc);
                    // Every three calls form one triangle, in MLoop order.
                    MeshBuild.AddTriangleVertex(posindex[cli]);

                    index++;
                }


                MeshContent Mesh = MeshBuild.FinishMesh();

                RootContent.Children.Add(Mesh);


            }
        }

        /// <summary>
        /// Creates a root bone named after the armature with an identity transform and hangs the
        /// armature's bone tree beneath it. It then attaches any action that keys one of its bones
        /// as an animation of that root.
        /// </summary>
        private void ParseArmature(XmlElement ar)
        {

            BoneContent bone = new BoneContent();
            bone.Name = ParseBlendName(ar["id"]["name"]);
            Log("parsing armature [{0}]", bone.Name);

            bone.Transform = Matrix.Identity;
            // Other armatures may use the same bone names.
            ParentBone.Clear();
            BoneMatrix.Clear();

            // ParseChildBones returns the first bone and all its following siblings, so every
            // top-level bone becomes a child of the root.
            string firstchild = ar["bonebase"]["first"].InnerText;
            XmlElement childbone = (XmlElement)this.XmlDocument.DocumentElement.SelectSingleNode("//FileBlock[@Code='DATA' and @OldPointer='" + firstchild + "']/Bone");
            if (childbone != null)
            {
                bone.Transform = Matrix.Identity; //wont work since blender scale in XYZ maybe..i hope not
                foreach (BoneContent child in this.ParseChildBones(childbone))
                {
                    bone.Children.Add(child);
                }
            }


            // Every action in the file that keys a bone of this armature is attached to it, not just
            // actions linked to it.
            XmlNodeList actions = XmlDocument.FindFileBlocks("AC", "bAction");
            foreach (XmlElement action in actions)
            {
                // Needs BoneMatrix and ParentBone to be filled, which the bone walk above has just
                // done.
                this.ParseAction(action, bone);
            }

            RootContent.Children.Add(bone);
        }

        /// <summary>
        /// Collects keys in three steps. First, curves fill propFramesListMap as property, then
        /// bone, then frame, mapped to a component array. Next, the components are merged into one
        /// ActionKeyframe per bone and frame. Last, one AnimationChannel per bone is built from
        /// those keyframes.
        /// </summary>
        private void ParseAction(XmlElement elmAction, NodeContent parent)
        {
            // Animation clip
            AnimationContent CurAnimationContent = new AnimationContent();
            CurAnimationContent.Name = ParseBlendName(elmAction["id"]["name"]);

            Log("parsing action [" + CurAnimationContent.Name + "]");

            // Construct the animation keyframes: We have animations for multiple bones -> we construct a list for each bone

            var BoneFrames = new List<string>();
            var property_values = new Dictionary<string, string>();


            var propFramesListMap = new Dictionary<ActionProp, Dictionary<string, Dictionary<int, float[]>>>();
            propFramesListMap.Add(ActionProp.LOC, new Dictionary<string, Dictionary<int, float[]>>());
            propFramesListMap.Add(ActionProp.ROT_QUAT, new Dictionary<string, Dictionary<int, float[]>>());
            propFramesListMap.Add(ActionProp.SCALE, new Dictionary<string, Dictionary<int, float[]>>());



            // FCurves form a list joined by next pointers, which the loop follows until a lookup
            // returns null.
            XmlElement curve = this.XmlDocument.FindFileBlock("DATA", "FCurve", elmAction["curves"]["first"].InnerText);
            while (curve != null)
            {

                // The bone name is read from an RNA path of the form ...["Bone"]...; curves whose
                // path has no quoted bracket part, or whose bone this armature lacks, are ignored.
                string path = XmlDocument.FindFileBlock("DATA", "Link", curve["rna_path"].InnerText).InnerText;
                int index0 = path.IndexOf("[\"");
                int index1 = path.IndexOf("\"]");

                // E.g. the path pose.bones["Arm"].location puts index0 at the bracket, index1 at
                // the closing quote and bracket, and gives the bone name Arm.
                if ((index0 >= 0) && (index1 > index0) && BoneMatrix.ContainsKey(path.Substring(index0 + 2, index1 - index0 - 2)))
                {
                    string bonename = path.Substring(index0 + 2, (index1 - index0 - 2));
                    if (!BoneFrames.Contains(bonename))
                    {
                        BoneFrames.Add(bonename);
                    }

                    // Each BezTriple is one key of this curve's single component.
                    XmlNodeList beziertriples = this.XmlDocument.FindFileBlocks("DATA", "BezTriple", curve["bezt"].InnerText);
                    foreach (XmlElement beziert in beziertriples)
                    {
                        // ActionValExtensions.from selects the property and array slot this curve
                        // writes.
                        this.ParseBezierTriplet(propFramesListMap, ActionValExtensions.from(this, curve), bonename, beziert);
                    }
                }
                curve = this.XmlDocument.FindFileBlock("DATA", "FCurve", curve["next"].InnerText);
            }

            foreach (ActionProp prop in propFramesListMap.Keys)
            {
                switch (prop)
                {
                    case ActionProp.LOC:
                        break;
                    case ActionProp.ROT_QUAT:
                        break;
                    case ActionProp.SCALE:
                        break;
                    case ActionProp.ROT_EUL:
                        throw new Exception("Euler rotations currently not supportet!");
                    case ActionProp.ROT_AXIS:
                        throw new Exception("Axis rotations currently not supportet!");
                    default:
                        throw new Exception("Unsupported property! ");
                }
            }

            // Bone name to frame number to a keyframe holding the location, rotation and scale
            // arrays keyed at that frame.
            var finalProperties = new Dictionary<string, Dictionary<int, ActionKeyframe>>();
            foreach (string str in BoneFrames)
            {

                var keys = new Dictionary<int, ActionKeyframe>();
                finalProperties.Add(str, keys);

                Dictionary<string, Dictionary<int, float[]>> forpropdict_dict = null;

                //check for things for this bone

                forpropdict_dict = propFramesListMap[ActionProp.LOC];
                if (forpropdict_dict != null)
                {
                    if (forpropdict_dict.ContainsKey(str))
                    {
                        foreach (KeyValuePair<int, float[]> item in forpropdict_dict[str])
                        {
                            var afk = new ActionKeyframe();
                            afk.Location = item.Value;
                            keys.Add(item.Key, afk);
                        }
                    }
                }

                //check for things for this bone

                forpropdict_dict = propFramesListMap[ActionProp.ROT_QUAT];
                if (forpropdict_dict != null)
                {
                    if (forpropdict_dict.ContainsKey(str))
                    {
                        foreach (KeyValuePair<int, float[]> item in forpropdict_dict[str])
                        {
                            ActionKeyframe channels_keyframe = null;
                            if (keys.ContainsKey(item.Key))
                            { //did it create anything for this key? //if not, create default entry..locrotsize doesnt matter, just count 

                                channels_keyframe = keys[item.Key];
                            }
                            else
                            { //or just add it

                                channels_keyframe = new ActionKeyframe();
                                keys.Add(item.Key, channels_keyframe);
                            }
                            channels_keyframe.Rotation = item.Value;
                        }
                    }
                }

                forpropdict_dict = propFramesListMap[ActionProp.SCALE];
                if (forpropdict_dict != null)
                {
                    if (forpropdict_dict.ContainsKey(str))
                    {
                        foreach (KeyValuePair<int, float[]> item in forpropdict_dict[str])
                        {
                            ActionKeyframe channels_keyframe = null;
                            if (keys.ContainsKey(item.Key))
                            { //did it create anything for this key? //if not, create default entry..locrotsize doesnt matter, just count 

                                channels_keyframe = keys[item.Key];
                            }
                            else
                            { //or just add it

                                channels_keyframe = new ActionKeyframe();
                                keys.Add(item.Key, channels_keyframe);
                            }
                            channels_keyframe.Scale = item.Value;
                        }
                    }
                }
            }
            //SET DURATION AND PUT KEYFRAMES IN

            TimeSpan TotalDuration = TimeSpan.Zero;
            // One channel per bone that had at least one matched curve.
            foreach (string str in finalProperties.Keys)
            {
                // Construct the animation itself
                AnimationChannel CurAnimationChannel = new AnimationChannel();

                Dictionary<int, ActionKeyframe> frames = finalProperties[str];
                foreach (int framei in frames.Keys)
                {
                    ActionKeyframe keyframe = frames[framei];

                    Matrix ParentMatrixNoPose = ParentBone.ContainsKey(str) ? Matrix.Identity : PoseMatrix[ParentBone[str]];
                    // Each keyframe's local pose is built from the bone's rest transform in
                    // BoneMatrix; curves of bones this armature lacks were skipped above.
                    Matrix CurKFPoseMatrix = keyframe.Matrix * BoneMatrix[str];

                    // E.g. frame 48 at 24 fps gives a key time of 2 seconds.
                    TimeSpan keytime = TimeSpan.FromSeconds(framei / AnimationFPS);
                    // Add a keyframe with timing and pose matrix
                    CurAnimationChannel.Add(new AnimationKeyframe(keytime, CurKFPoseMatrix));

                    if (keytime > TotalDuration)
                        TotalDuration = keytime;


                }

                // Set to the running maximum, so after the last channel it is the largest key time
                // over all bones.
                CurAnimationContent.Duration = TotalDuration;
                CurAnimationContent.Channels.Add(str, CurAnimationChannel);
            }

            // An action with no matched bones, or with keys only at frame 0, is dropped. Adding
            // two actions with the same name throws.
            if (TotalDuration > TimeSpan.Zero && CurAnimationContent.Channels.Count > 0)
                parent.Animations.Add(CurAnimationContent.Name, CurAnimationContent);

        }

        /// <summary>
        /// Stores one component value of one key in propFramesListMap, creating the bone's frame
        /// dictionary and the frame's array when they are missing.
        /// </summary>
        private void ParseBezierTriplet(Dictionary<ActionProp, Dictionary<string, Dictionary<int, float[]>>> propFramesListMap, ActionVal av, string bonename, XmlElement bezt)
        {
            Dictionary<string, Dictionary<int, float[]>> values = null;
            ActionValAttribute av_attr = av.GetAttr();
            // Curves whose value has no attribute add no keys.
            if (av_attr != null)
            {
                values = propFramesListMap[av_attr.ActionProp];
                if (values == null)
                {
                    values = new Dictionary<string, Dictionary<int, float[]>>();
                    propFramesListMap[av_attr.ActionProp] = values;
                }
                //get value frame list. //the value we actually need is in the middle so [1] is our required value three entries h,v,h (two nothandles and one handle in our middle case)
                string[] vals = bezt["vec"].SelectSingleNode("./Entry[@Index='1']").InnerText.Split(new[] { ',' });


                Dictionary<int, float[]> prop = null;
                if (values.ContainsKey(bonename))
                {
                    prop = values[bonename];
                }
                if (prop == null)
                {
                    prop = new Dictionary<int, float[]>();
                    values[bonename] = prop;
                }


                // vals[0] is the key's frame and vals[1] its value, both parsed with the invariant
                // culture.
                float framef = float.Parse(vals[0], CultureInfo.InvariantCulture);
                int frame = (int)Math.Round(framef);
                // Bezier key frames must lie within 0.3 of their nearest integer, e.g. 12.2 and
                // 11.99 become frame 12, while 12.5 throws. Negative values are caught by the check
                // below.
                if (Math.Abs(framef - frame) > 0.3)
                {
                    throw new Exception("BezTriple frame index too far from the nearest integer!!!");
                }
                if (frame < 0)
                {
                    throw new Exception("Animation keyframe before animation start!!!");
                }
                float[] loc_frame = null;
                if (prop.ContainsKey(frame))
                {
                    loc_frame = prop[frame];
                }
                if (loc_frame == null)
                {
                    // The array length comes from the property's attribute. Each curve fills one
                    // slot by ArrayIndex, so curves with indices 0, 1 and 2 at frame 12 share one
                    // array.
                    loc_frame = new float[av_attr.ActionProp.GetAttr().Size];
                    prop[frame] = loc_frame;
                }

                // Slots that no curve keys at this frame keep their default of 0.
                loc_frame[av_attr.ArrayIndex] = float.Parse(vals[1], CultureInfo.InvariantCulture);

            }
        }

        #endregion parsing

        #region recursion
        /// <summary>
        /// Returns this bone followed by all its later siblings, each with its own children
        /// attached. Recursion goes one level deeper for each child and for each sibling, so long
        /// sibling chains nest as deeply as tall hierarchies.
        /// </summary>
        private List<BoneContent> ParseChildBones(XmlElement bone)
        {
            List<BoneContent> toreturn = new List<BoneContent>();
            BoneContent thisbone = new BoneContent();

            thisbone.Name = bone["name"].InnerText;

            Log("parsing bone [{0}]", thisbone.Name);
            //BlenderAxisTransmatrix
            Matrix rotnscale = ParseMatrix3x3(bone["bone_mat"]);
            //BlenderLocTransmatrix
            Vector3 head = ParseVector3(bone["head"].InnerText);
            // The head goes into the translation row, which is M41 to M43 in XNA's row-vector
            // layout.
            rotnscale.M41 = head.X;
            rotnscale.M42 = head.Y;
            rotnscale.M43 = head.Z;

            #region parent
            XmlElement parent = this.FindFileBlock("DATA", "Bone", bone["parent"].InnerText);
            if (parent != null)
            {
                // Bone names must be unique within the armature, because Add throws on a duplicate
                // name; ParseArmature clears the maps for each armature.
                this.ParentBone.Add(thisbone.Name, parent["name"].InnerText);
                // The parent's length is added along Y; e.g. a parent length of 2 and a head of
                // (0, 0.5, 0) give a translation of (0, 2.5, 0).
                rotnscale.M42 += float.Parse(parent["length"].InnerText, CultureInfo.InvariantCulture);
            }
            else
            {
                this.ParentBone.Add(thisbone.Name, ""); //toplvl
            }
            #endregion
            thisbone.Transform = rotnscale;
            // Stores the same transform by name, which lets ParseAction accept curves for this
            // bone and read its rest pose.
            this.BoneMatrix.Add(thisbone.Name, thisbone.Transform);

            toreturn.Add(thisbone);

            #region childrenandneighboars
            // Children are parsed first and attached beneath this bone.
            string nextchild = bone["childbase"]["first"].InnerText;
            XmlElement childbone = (XmlElement)this.XmlDocument.DocumentElement.SelectSingleNode("//FileBlock[@Code='DATA' and @OldPointer='" + nextchild + "']/Bone");
            if (childbone != null)
            {
                foreach (BoneContent child in this.ParseChildBones(childbone))
                {
                    thisbone.Children.Add(child);
                }
            }

            // Siblings go into the returned list at this bone's level, not beneath it.
            string nextsibling = bone["next"].InnerText;
            XmlElement neighboarbone = (XmlElement)this.XmlDocument.DocumentElement.SelectSingleNode("//FileBlock[@Code='DATA' and @OldPointer='" + nextsibling + "']/Bone");
            if (neighboarbone != null)
            {
                foreach (BoneContent neighboar in this.ParseChildBones(neighboarbone))
                {
                    toreturn.Add(neighboar);
                }
            }
            #endregion

            return toreturn;
        }


        #endregion

        #region Scene, Objects

        /// <summary>
        /// Reads only the first Scene block. It loads the frame rate and pose matrices, then walks
        /// every base and parses each object by its type.
        /// </summary>
        private void ParseScene()
        {
            XmlElement scene = XmlDocument.FindFileBlock("SC", "Scene");
            Log("parsing scene [" + ParseBlendName(scene["id"]["name"]) + "]");
            float parsed_fps = float.Parse(scene["r"]["frs_sec"].InnerText, CultureInfo.InvariantCulture);
            float parsed_fpsbase = float.Parse(scene["r"]["frs_sec_base"].InnerText, CultureInfo.InvariantCulture);
            // E.g. 25 / 1 gives 25 fps, which sets how ParseAction turns frames into times.
            this.AnimationFPS = parsed_fps / parsed_fpsbase;

            // Pose channel matrices are collected before any object is parsed, because ParseAction
            // reads PoseMatrix while objects are walked. Two armatures may have a channel of the
            // same name; the last one is kept.
            XmlNodeList posechans = XmlDocument.SelectNodes("//bPoseChannel");
            foreach (XmlElement posechan in posechans)
            {
                Matrix chan_mat = ParseMatrix4x4(posechan["chan_mat"]);
                ChannelMatrix[posechan["name"].InnerText] = chan_mat;

                Matrix poseMatrix = ParseMatrix4x4(posechan["pose_mat"]);
                PoseMatrix[posechan["name"].InnerText] = poseMatrix;
            }


            if (scene != null)
            {
                // The scene's bases form a list joined by next pointers, and each base points to
                // its object.
                XmlElement firstobject = this.XmlDocument.FindFileBlock("DATA", "Base", scene["base"]["first"].InnerText);
                while (firstobject != null)
                {
                    XmlElement obj = this.XmlDocument.FindFileBlock("OB", "Object", firstobject["object"].InnerText);
                    Log("parsing object [" + ParseBlendName(obj["id"]["name"]) + "]");

                    // The object's type number is compared with SBlObTypes values; lamps and
                    // cameras add nothing, and unknown types are only logged.
                    int type = int.Parse(obj["type"].InnerText);
                    if (type == (int)SBlObTypes.OB_MESH)
                    {
                        XmlElement mesh = XmlDocument.FindFileBlock("ME", "Mesh", obj["data"].InnerText);


                        XmlElement anim = XmlDocument.FindFileBlock("DATA", "AnimData", obj["adt"].InnerText);
                        if (anim == null)   //rigged models often wont have animation data in the Object element
                        {
                            anim = XmlDocument.FindFileBlock("DATA", "AnimData", mesh["adt"].InnerText);
                        }
                        this.ParseMesh(mesh, anim, obj);
                    }
                    else if (type == (int)SBlObTypes.OB_LAMP)
                    {
                        //skipped
                    }
                    else if (type == (int)SBlObTypes.OB_CAMERA)
                    {
                        //skipped
                    }
                    else if (type == (int)SBlObTypes.OB_ARMATURE)
                    {
                        // The armature data block the object points to.
                        XmlElement armature = XmlDocument.FindFileBlock("AR", "bArmature", obj["data"].InnerText);
                        this.ParseArmature(armature);
                    }
                    else
                    {
                        Log("Unknown Object-type {0} in {1}!", type, MainID.SourceFilename);
                    }

                    // A null lookup for the next pointer ends the walk.
                    firstobject = XmlDocument.FindFileBlock("DATA", "Base", firstobject["next"].InnerText);
                }
            }
        }

        #endregion Models


        #region Helpers
        /// <summary>
        /// Does nothing without an importer context; with one, the text goes out with a tab and a
        /// fixed prefix.
        /// </summary>
        private void Log(string logtext)
        {
            if (ImporterContext != null)
                ImporterContext.Logger.LogImportantMessage("\tXNA.Blend - " + logtext);
        }

        private void LogDelimiter()
        {
            if (ImporterContext != null)
                ImporterContext.Logger.LogImportantMessage("\t---------------------------------------------------------------------------------------");
        }

        /// <summary>
        /// The arguments are given to the logger with the text as the format string.
        /// </summary>
        private void Log(string logtext, params object[] pars)
        {
            if (ImporterContext != null)
                ImporterContext.Logger.LogImportantMessage("\tXNA.Blend - " + logtext, pars);
        }

        /// <summary>
        /// Parses comma-separated values with the invariant culture, so "0.5" reads the same in any
        /// locale. Extra parts are ignored and fewer than three throw.
        /// </summary>
        private Vector3 ParseVector3(string vector)
        {
            string[] tmp = vector.Split(new[] { ',' });

            return new Vector3(
                float.Parse(tmp[0], CultureInfo.InvariantCulture),
                float.Parse(tmp[1], CultureInfo.InvariantCulture),
                float.Parse(tmp[2], CultureInfo.InvariantCulture)
                );
        }

        /// <summary>
        /// Swaps the second and third values, e.g. "1,2,3" gives (1, 3, 2).
        /// </summary>
        private Vector3 ParseVector3X(string vector)
        {
            string[] tmp = vector.Split(new[] { ',' });

            return new Vector3(
                float.Parse(tmp[0], CultureInfo.InvariantCulture),
                float.Parse(tmp[2], CultureInfo.InvariantCulture),
                float.Parse(tmp[1], CultureInfo.InvariantCulture)
                );
        }

        /// <summary>
        /// Reads the first two comma-separated values with the invariant culture.
        /// </summary>
        private Vector2 ParseVector2(string vector)
        {
            string[] tmp = vector.Split(new[] { ',' });

            return new Vector2(
                float.Parse(tmp[0], CultureInfo.InvariantCulture),
                float.Parse(tmp[1], CultureInfo.InvariantCulture)
                );
        }

        /// <summary>
        /// Starts from identity, so rows that are missing keep identity values. Entries after the
        /// third are counted but ignored, and GetElementsByTagName matches "Entry" elements at any
        /// depth.
        /// </summary>
        private Matrix ParseMatrix3x3(XmlElement root)
        {
            Matrix transmat = Matrix.Identity;
            int rownum = 0;
            foreach (XmlElement vectorrows in root.GetElementsByTagName("Entry"))
            {
                Vector3 tmp = ParseVector3(vectorrows.InnerText);
                if (rownum == 0)
                {
                    transmat.M11 = tmp.X;
                    transmat.M12 = tmp.Y;
                    transmat.M13 = tmp.Z;
                }
                else if (rownum == 1)
                {
                    transmat.M21 = tmp.X;
                    transmat.M22 = tmp.Y;
                    transmat.M23 = tmp.Z;
                }
                else if (rownum == 2)
                {
                    transmat.M31 = tmp.X;
                    transmat.M32 = tmp.Y;
                    transmat.M33 = tmp.Z;
                }
                rownum++;
            }
            return transmat;
        }

        /// <summary>
        /// Starts from an all-zero matrix, so a missing row stays zero rather than identity.
        /// </summary>
        private Matrix ParseMatrix4x4(XmlElement root)
        {
            Matrix transmat = new Matrix();
            int rownum = 0;
            foreach (XmlElement vectorrows in root.GetElementsByTagName("Entry"))
            {
                string[] tmp = vectorrows.InnerText.Split(new[] { ',' });
                if (rownum == 0)
                {
                    transmat.M11 = float.Parse(tmp[0], CultureInfo.InvariantCulture);
                    transmat.M12 = float.Parse(tmp[1], CultureInfo.InvariantCulture);
                    transmat.M13 = float.Parse(tmp[2], CultureInfo.InvariantCulture);
                    transmat.M14 = float.Parse(tmp[3], CultureInfo.InvariantCulture);
                }
                else if (rownum == 1)
                {
                    transmat.M21 = float.Parse(tmp[0], CultureInfo.InvariantCulture);
                    transmat.M22 = float.Parse(tmp[1], CultureInfo.InvariantCulture);
                    transmat.M23 = float.Parse(tmp[2], CultureInfo.InvariantCulture);
                    transmat.M24 = float.Parse(tmp[3], CultureInfo.InvariantCulture);
                }
                else if (rownum == 2)
                {
                    transmat.M31 = float.Parse(tmp[0], CultureInfo.InvariantCulture);
                    transmat.M32 = float.Parse(tmp[1], CultureInfo.InvariantCulture);
                    transmat.M33 = float.Parse(tmp[2], CultureInfo.InvariantCulture);
                    transmat.M34 = float.Parse(tmp[3], CultureInfo.InvariantCulture);
                }
                else if (rownum == 3)
                {
                    transmat.M41 = float.Parse(tmp[0], CultureInfo.InvariantCulture);
                    transmat.M42 = float.Parse(tmp[1], CultureInfo.InvariantCulture);
                    transmat.M43 = float.Parse(tmp[2], CultureInfo.InvariantCulture);
                    transmat.M44 = float.Parse(tmp[3], CultureInfo.InvariantCulture);
                }
                rownum++;
            }
            return transmat;
        }

        /// <summary>
        /// Gives classes outside this one access to the XML document's block lookup.
        /// </summary>
        internal XmlElement FindFileBlock(string code, string subelem, string pointer)
        {
            return this.XmlDocument.FindFileBlock(code, subelem, pointer);
        }

        /// <summary>
        /// Returns the text without its first two characters; a name shorter than two characters
        /// throws.
        /// </summary>
        private string ParseBlendName(XmlElement nameelement)
        {
            return nameelement.InnerText.Substring(2);
        }
        #endregion Helpers
    }
}
