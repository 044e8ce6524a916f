/*
 * Gives a particle-system highlight a mesh to emit from, taken from a nearby MeshFilter or
 * SpriteRenderer. Initialize must run before SetHighlightColor, because it caches the
 * ParticleSystem those calls use. Mesh lookup tries three sources in order: a readable MeshFilter
 * mesh is copied; otherwise a mesh under "Meshes/" is loaded by name; without a MeshFilter, a mesh
 * from "highlightMeshes" whose name matches the sprite is used. Static caches are shared by every
 * instance, so each resource folder is read at most once per run.
 */
using System.Linq;
using UnityEngine;

namespace Assets.HighlightDanger.Code
{
    [RequireComponent(typeof(ParticleSystem))]
    public class DangerHighlight : MonoBehaviour
    {
        /// <summary>
        /// Set only in Initialize; stays null until then.
        /// </summary>
        private ParticleSystem system;
        /// <summary>
        /// Starts true and is cleared by any failed lookup; HighlightDangerSaver will not show a
        /// highlight whose flag is false.
        /// </summary>
        public bool wasInitializedFine = true;
        private Mesh emitterMesh;

        /// <summary>
        /// Creates the shared cache on first use, caches the ParticleSystem, and searches for a
        /// mesh only when the shape module has none already assigned.
        /// </summary>
        internal void Initialize()
        {
            if (LoadedAdditionalMeshes == null)
                LoadedAdditionalMeshes = new System.Collections.Generic.Dictionary<string, Mesh>();
            this.system = this.GetComponent<ParticleSystem>();
            if (this.system.shape.mesh == null)
            {
                this.GetMeshEmitter();
            }
        }

        private void GetMeshEmitter()
        {
            // Searches the parent, then the parent's direct children, which include this object
            // itself.
            var tileMeshFilter = this.gameObject.GetComponentFromParentRecursive<MeshFilter>();

            if (tileMeshFilter != null && tileMeshFilter.mesh != null)
            {
                try
                {
                    // A readable mesh is copied into a new Mesh (vertices, triangles, UVs) and
                    // assigned, ending the search.
                    if (tileMeshFilter.mesh.isReadable)
                    {
                        var tempMesh = new Mesh();
                        tempMesh.Clear();
                        tempMesh.name = tileMeshFilter.gameObject.name + "_fuckingNewMesh";
                        tempMesh.vertices = tileMeshFilter.sharedMesh.vertices;
                        tempMesh.triangles = tileMeshFilter.sharedMesh.triangles;
                        tempMesh.uv = tileMeshFilter.sharedMesh.uv;

                        var shape = this.system.shape;
                        shape.mesh = tempMesh;
                        return;
                    }
                }
                catch { wasInitializedFine = false; }

                try
                {
                    // An instanced mesh such as "Rock Instance" becomes "Rock", which is the name
                    // looked up under Resources/Meshes.
                    var meshName = tileMeshFilter.mesh.name.Replace(" Instance", string.Empty);

                    if (!LoadedAdditionalMeshes.ContainsKey(meshName))
                    {
                        var resource = Resources.Load<Mesh>("Meshes/" + meshName);
                        if (resource != null)
                            LoadedAdditionalMeshes.Add(resource.name, resource);
                    }
                    // If the load returned null, the key is absent, this indexer throws
                    // KeyNotFoundException, and the catch clears the flag.
                    var mesh = LoadedAdditionalMeshes[meshName];
                    var shape = this.system.shape;
                    shape.mesh = mesh;
                }
                catch { wasInitializedFine = false; }

                // A MeshFilter was found, so the sprite path is not tried even when both lookups
                // failed.
                return;
            }

            try
            {
                // The flag is set before loading, so the folder is loaded at most once per run
                // even if this call throws.
                if (!resourcesLoaded)
                {
                    resourcesLoaded = true;
                    replacements = Resources.LoadAll<Mesh>("highlightMeshes");
                }
            }
            catch
            {
                wasInitializedFine = false;
                return;
            }

            if (replacements == null)
            {
                wasInitializedFine = false;
                return;
            }

            var spriteRenderer = this.gameObject.GetComponentFromParentRecursive<SpriteRenderer>();
            if (spriteRenderer != null && spriteRenderer.sprite != null)
            {
                // Matches a mesh by its exact name against the sprite's name, for example sprite
                // "Spike" uses mesh "Spike".
                var mesh = replacements.Where(x => x.name.Equals(spriteRenderer.sprite.name)).FirstOrDefault();
                if (mesh != null)
                {
                    var shape = this.system.shape;
                    shape.mesh = mesh;
                }
                else
                {
                    wasInitializedFine = false;
                }
            }
        }

        /// <summary>
        /// Builds a mesh from the sprite's geometry: 2D vertices become Vector3 with z = 0, and
        /// ushort triangle indices are widened to int for submesh 0.
        /// </summary>
        private Mesh SpriteToMesh(Sprite sprite)
        {
            Mesh mesh = new Mesh();
            mesh.SetVertices(System.Array.ConvertAll(sprite.vertices, i => (Vector3)i).ToList());
            mesh.SetUVs(0, sprite.uv.ToList());
            mesh.SetTriangles(System.Array.ConvertAll(sprite.triangles, i => (int)i), 0);

            return mesh;
        }

        /// <summary>
        /// Sets the start colour of newly emitted particles; it relies on Initialize having
        /// assigned system.
        /// </summary>
        public void SetHighlightColor(Color c)
        {
            var main = this.system.main;
            main.startColor = c;
        }

        private static Mesh[] replacements;
        private static bool resourcesLoaded = false;

        private static System.Collections.Generic.Dictionary<string, Mesh> LoadedAdditionalMeshes = null;
    }
}
