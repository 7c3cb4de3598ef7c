/*
 * Merges the active skinned meshes under one GameObject into a single SkinnedMeshRenderer with one
 * submesh per distinct material. CombineSkinnedMesh splits each source renderer into per-material
 * pieces, pools their bones into one shared list with matching bindposes, remaps each vertex's
 * bone indices into that list and writes the result onto a renderer on the root. That renderer is
 * kept in smSelf, which DestroySkin, Show, GetUsedBones and Destroy act on, so GetUsedBones and
 * Destroy need CombineSkinnedMesh to have run.
 */
using UnityEngine;
using LuaInterface;
using System.Collections.Generic;


public class SkinnedMeshBaker {

    GameObject gameObject;

    //目前合并过的Renderer
    SkinnedMeshRenderer smSelf;


    /// <summary>
    /// The given object is both where source skins are searched (it and its active children) and
    /// where the combined renderer goes.
    /// </summary>
    public SkinnedMeshBaker(GameObject go)
    {
        this.gameObject = go;
    }

    /// <summary>
    /// One material's share of a source renderer: the mesh to merge, plus that renderer's bone
    /// array and bindposes, which the mesh's bone weight indices refer to.
    /// </summary>
    class MeshNode
    {
        public string name;
        public Mesh mesh;
        public Transform[] bones;
        public Matrix4x4[] bindposes;
    }

    /// <summary>
    /// Orders two renderers by GameObject name with string.CompareTo, in the form List.Sort
    /// expects.
    /// </summary>
    int SortSkin(SkinnedMeshRenderer l, SkinnedMeshRenderer r)
    {
        return l.name.CompareTo(r.name);
    }

    /// <summary>
    /// Renderers without a mesh are logged and skipped. The bone, bindpose and weight buffers below
    /// are shared by all materials, and the weights must follow the vertex order of the final mesh.
    /// </summary>
    public void CombineSkinnedMesh()
    {
        List<Transform> bones = new List<Transform>();
        List<Matrix4x4> bindposes = new List<Matrix4x4>();
        List<BoneWeight> boneweights = new List<BoneWeight>();

        // Each key later becomes one submesh and one material slot of the result.
        Dictionary<Material, List<MeshNode>> all = new Dictionary<Material, List<MeshNode>>();


        SkinnedMeshRenderer[] skins = gameObject.GetComponentsInChildren<SkinnedMeshRenderer>(false);

        //拆分物件
        foreach (SkinnedMeshRenderer smr in skins)
        {
            if (smr.sharedMesh == null)
            {
                Debugger.LogError("Avatar object {0} skin does not set a mesh", smr.gameObject.name);
                continue;
            }

            // A single-submesh mesh is used whole, filed once under each of the renderer's
            // materials.
            if (smr.sharedMesh.subMeshCount == 1)
            {
                for (int i = 0; i < smr.GetComponent<Renderer>().sharedMaterials.Length; i++)
                {
                    List<MeshNode> mns = null;

                    all.TryGetValue(smr.GetComponent<Renderer>().sharedMaterials[i], out mns);

                    if (mns == null)
                    {
                        mns = new List<MeshNode>();
                        all.Add(smr.GetComponent<Renderer>().sharedMaterials[i], mns);
                    }

                    MeshNode node = new MeshNode();
                    node.name = smr.name;
                    node.mesh = smr.sharedMesh;
                    node.bones = smr.bones;
                    node.bindposes = smr.sharedMesh.bindposes;
                    mns.Add(node);

                }
            }
            else
            {                
                // Submesh i is cut out as its own mesh and filed under material i, so the renderer
                // needs at least subMeshCount materials.
                for (int i = 0; i < smr.sharedMesh.subMeshCount; ++i)
                {
                    List<MeshNode> mns = null;

                    all.TryGetValue(smr.GetComponent<Renderer>().sharedMaterials[i], out mns);

                    if (mns == null)
                    {
                        mns = new List<MeshNode>();
                        all.Add(smr.GetComponent<Renderer>().sharedMaterials[i], mns);
                    }

                    MeshNode node = new MeshNode();
                    node.name = smr.name + i;
                    node.mesh = GetSubMesh(smr.sharedMesh, i);
                    node.bones = smr.bones;
                    node.bindposes = smr.sharedMesh.bindposes;
                    mns.Add(node);

                }
            }
        }

        //重新组合物件
        int count = all.Count;

        // Slot k of both arrays comes from the same dictionary entry, so submesh k of the result
        // is drawn with materials[k].
        Material[] materials = new Material[count];
        CombineInstance[] combiners = new CombineInstance[count];

        count = 0;
        foreach (KeyValuePair<Material, List<MeshNode>> kvp in all)
        {
            List<MeshNode> mns = kvp.Value;

            materials[count] = kvp.Key;
            combiners[count] = new CombineInstance();
            combiners[count].subMeshIndex = 0;

            //合并
            if (mns.Count > 1)
            {
                //区分合并
                foreach (MeshNode mn in mns)
                {
                    //判断Bone是否已经存在
                    int i = 0;
                    // Bones are pooled by Transform identity and a bindpose is taken from the
                    // first piece bringing that bone, which keeps bones and bindposes
                    // index-aligned; e.g. pieces with [hip, spine] then [spine, head] give [hip,
                    // spine, head].
                    foreach (Transform bone in mn.bones)
                    {
                        if (!bones.Contains(bone))
                        {
                            bones.Add(bone);
                            bindposes.Add(mn.bindposes[i]);
                        }
                        ++i;
                    }

                    //重新生成BoneWeight
                    BoneWeight[] ows = GetBoneWeights(bones, mn.mesh.boneWeights, mn.bones);
                    // Weights are appended in the order the final CombineMeshes emits vertices
                    // (dictionary order, then piece order), so weight i stays on vertex i.
                    boneweights.AddRange(ows);
                }

                //合并
                Mesh mesh = new Mesh();
                CombineInstance[] cis = GetMeshFromSkin(mns);

                // mergeSubMeshes true folds all pieces of this material into one submesh;
                // useMatrices false keeps vertices in their own mesh space.
                mesh.CombineMeshes(cis, true, false);

                combiners[count].mesh = mesh;
            }
            else //不需合并
            {
                MeshNode mn = mns[0];

                combiners[count].mesh = mn.mesh;
                //判断Bone是否已经存在
                int i = 0;
                foreach (Transform bone in mn.bones)
                {
                    if (!bones.Contains(bone))
                    {
                        bones.Add(bone);
                        bindposes.Add(mn.bindposes[i]);
                    }
                    ++i;
                }
                
                //重新生成BoneWeight
                BoneWeight[] ows = GetBoneWeights(bones, mn.mesh.boneWeights, mn.bones);
                boneweights.AddRange(ows);
            }

            ++count;
        }

        SkinnedMeshRenderer dest = UnGfx.GetSafeComponent<SkinnedMeshRenderer>(gameObject);

        dest.sharedMesh = new Mesh();
        dest.sharedMesh.name = "Combined mesh";
        // mergeSubMeshes false keeps one submesh per material slot, matching the materials array
        // assigned below.
        dest.sharedMesh.CombineMeshes(combiners, false, false);
        // Weight indices point into the pooled bones list, so bindposes[k] is the bind pose of
        // bones[k].
        dest.sharedMesh.bindposes = bindposes.ToArray();
        dest.sharedMesh.boneWeights = boneweights.ToArray();
        dest.bones = bones.ToArray();

        dest.sharedMaterials = materials;


        Debugger.Log("Combine mesh triangles count is {0}, bone is {1}, boneweights is {2}, verts count is {3}",
            dest.sharedMesh.triangles.Length / 3, dest.bones.Length, dest.sharedMesh.boneWeights.Length, dest.sharedMesh.vertexCount);


        //暂时关闭动态的阴影
        dest.castShadows = false;
        dest.receiveShadows = false;
        dest.updateWhenOffscreen = true;

        dest.sharedMesh.RecalculateBounds();
        
        dest.enabled = true;

        // Kept for the other public methods; a repeated combine reassigns it.
        smSelf = dest;
    }

    /// <summary>
    /// Removes the combined renderer component and clears the reference, after which Show does
    /// nothing and a second call does nothing.
    /// </summary>
    public void DestroySkin()
    {
        if (smSelf != null)
        {
            GameObject.Destroy(smSelf);
            smSelf = null;
        }
    }


    /// <summary>
    /// One CombineInstance per piece, each taking submesh 0, since each piece is either
    /// single-submesh or was cut to one submesh by GetSubMesh.
    /// </summary>
    CombineInstance[] GetMeshFromSkin(List<MeshNode> smrs)
    {
        CombineInstance[] cis = new CombineInstance[smrs.Count];

        int i = 0;
        foreach (MeshNode mn in smrs)
        {
            cis[i] = new CombineInstance();
            cis[i].mesh = mn.mesh;
            cis[i].subMeshIndex = 0;
            ++i;
        }

        return cis;
    }

    /// <summary>
    /// Rewrites each weight's bone indices from the piece's own bones array to positions in the
    /// pooled list by matching the same Transform; e.g. with bones [spine, head] and pooled [hip,
    /// spine, head], boneIndex0 1 (head) becomes 2. The array passed in is changed in place and
    /// returned.
    /// </summary>
    BoneWeight[] GetBoneWeights(List<Transform> all, BoneWeight[] boneWeights, Transform[] bones)
    {
        for (int i = 0; i < boneWeights.Length; ++i)
        {
            BoneWeight bw = boneWeights[i];

            Transform bone = bones[bw.boneIndex0];
            bw.boneIndex0 = all.FindIndex(delegate(Transform p)
            {
                return p == bone;
            }
            );

            // Slots 1 to 3 are remapped only when their weight is nonzero; slot 0 is always
            // remapped.
            if (bw.weight1 != 0)
            {
                bone = bones[bw.boneIndex1];
                bw.boneIndex1 = all.FindIndex(delegate(Transform p)
                {
                    return p == bone;
                }
                );
            }

            if (bw.weight2 != 0)
            {
                bone = bones[bw.boneIndex2];
                bw.boneIndex2 = all.FindIndex(delegate(Transform p)
                {
                    return p == bone;
                }
                );
            }

            if (bw.weight3 != 0)
            {
                bone = bones[bw.boneIndex3];
                bw.boneIndex3 = all.FindIndex(delegate(Transform p)
                {
                    return p == bone;
                }
                );
            }

            boneWeights[i] = bw;
        }

        return boneWeights;
    }
    
    //去掉一个网格之间的重复点
    Mesh GetSubMesh(Mesh m, int sub)
    {
        // Cuts submesh sub out into a standalone mesh holding only the vertices its triangles use,
        // renumbered by first use; e.g. indices [5, 7, 5, 9, ...] keep vertices 5, 7, 9 as 0, 1, 2
        // and become [0, 1, 0, 2, ...].
        int[] indices = m.GetTriangles(sub);
        Dictionary<int, int> vertexRedirect = new Dictionary<int, int>();
        List<Vector3> vertices = new List<Vector3>();
        List<Vector3> normals = new List<Vector3>();
        List<Vector4> tangents = (m.tangents.Length == 0) ? null : new List<Vector4>();
        List<Vector2> uv = new List<Vector2>();
        List<BoneWeight> boneWeights = new List<BoneWeight>();
        int[] ints = new int[indices.Length];

        int n = 0;
        List<Vector2> uv2 = (m.uv2.Length == 0) ? null : new List<Vector2>();
        List<Vector2> uv3 = (m.uv2.Length == 0) ? null : new List<Vector2>();
        List<Color> colors = (m.colors.Length == 0) ? null : new List<Color>();
        List<Color32> colors32 = (m.colors32.Length == 0) ? null : new List<Color32>();

        for (int i = 0; i < indices.Length; ++i)
        {
            int a = indices[i];
            int b = -1;
            // vertexRedirect maps an old index to its new one; a repeat reuses it instead of
            // copying the vertex again.
            if (!vertexRedirect.TryGetValue(a, out b))
            {
                vertexRedirect.Add(a, n);
                ints[i] = n;

                vertices.Add(m.vertices[a]);
                normals.Add(m.normals[a]);
                if (tangents != null)
                    tangents.Add(m.tangents[a]);
                uv.Add(m.uv[a]);
                boneWeights.Add(m.boneWeights[a]);
                if (m.colors32.Length != 0)
                    colors32.Add(m.colors32[a]);
                if (m.colors.Length != 0)
                    colors.Add(m.colors[a]);
                if (m.uv2.Length != 0)
                    uv2.Add(m.uv2[a]);
                if (m.uv2.Length != 0)
                    uv3.Add(m.uv2[a]);

                ++n;
            }
            else
            {
                ints[i] = b;
            }
        }

        Mesh mesh = new Mesh();
        mesh.name = "Combined Mesh";
        mesh.vertices = vertices.ToArray();
        mesh.normals = normals.ToArray();
        mesh.uv = uv.ToArray();
        mesh.uv2 = (uv2 == null) ? null : uv2.ToArray();
        mesh.uv2 = (uv3 == null) ? null : uv3.ToArray();
        mesh.tangents = (tangents == null) ? null : tangents.ToArray();
        mesh.boneWeights = boneWeights.ToArray();
        mesh.colors = (colors == null) ? null : colors.ToArray();
        mesh.colors32 = (colors32 == null) ? null : colors32.ToArray();
        mesh.triangles = ints;

        return mesh;
    }

    /// <summary>
    /// Diagnostic that logs how many distinct positions occur on more than one vertex; cMax counts
    /// the pairwise comparisons, which grow quadratically with vertex count.
    /// </summary>
    void GetVertsCount(Mesh m)
    {
        int vertCount = m.vertexCount;
        Debugger.Log("total vertex is {0}", vertCount);

        List<Vector3> verts = new List<Vector3>(vertCount);
        List<bool> bools = new List<bool>(vertCount);

        int cMax = 0;
        for (int j = 0; j < vertCount; j++)
        {
            bools.Add(true);
        }

        // Each still-unmatched vertex is compared with later ones; a match flags both, so later
        // members of a group are skipped and each group is counted once, at its first vertex.
        for (int i = 0; i < vertCount; i++)
        {
            if (bools[i])
            {
                for (int j = i + 1; j < vertCount; j++)
                {
                    if (m.vertices[i] == m.vertices[j])
                    {
                        bools[j] = false;
                        bools[i] = false;
                    }
                    cMax++;
                }

                if (!bools[i])
                {
                    verts.Add(m.vertices[i]);
                }
            }
        }

        Debugger.Log("mesh have vert {0}, c {1}", verts.Count, cMax);
    }

    /// <summary>
    /// Unloads the main texture of each material on the combined renderer; it reads smSelf
    /// directly, so CombineSkinnedMesh must have run and DestroySkin must not have.
    /// </summary>
    public void Destroy()
    {
        Material[] sharedMaterials = smSelf.sharedMaterials;
        for (int i = 0; i < sharedMaterials.Length; i++)
        {
            Resources.UnloadAsset(sharedMaterials[i].mainTexture);
            sharedMaterials[i] = null;
        }
    }

    public void Show(bool flag)
    {
        if (smSelf != null)
        {
            smSelf.enabled = flag;
        }
    }

    /// <summary>
    /// Collects each bone the combined renderer uses plus all its ancestors up to the root; the set
    /// drops ancestors shared by several bones.
    /// </summary>
    public HashSet<Transform> GetUsedBones()
    {
        HashSet<Transform> boneList = new HashSet<Transform>();

        foreach (Transform t in smSelf.bones)
        {
            boneList.Add(t);

            Transform tp = t.parent;

            while (tp != null)
            {
                boneList.Add(tp);
                tp = tp.parent;
            }
        }

        return boneList;
    }
}
