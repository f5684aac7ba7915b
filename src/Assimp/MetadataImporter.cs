/*
 * Builds a root transform from a scene's axis metadata (UpAxis, FrontAxis, CoordAxis, their signs
 * and UnitScaleFactor), returning null when the scene has no metadata. Missing or unreadable keys
 * keep the defaults: Y up, Z front, X right, all positive, scale 1, which together produce the
 * identity matrix.
 */
using UnityEngine;

namespace Assimp
{
    public static class MetadataImporter
    {
        public static Matrix4x4? ImportRootMatrixTransform(AssimpModelContainer container, aiScene scene)
        {
            if (!scene.Metadata.HasValue)
            {
                return null;
            }

            const int defInt = 1;
            int upAxis = defInt;
            int upAxisSign = defInt;
            int frontAxis = 2;
            int frontAxisSign = defInt;
            int coordAxis = 0;
            int coordAxisSign = defInt;
            double unitScaleFactor = defInt;

            var keys = scene.Metadata.Value.Keys;
            var values = scene.Metadata.Value.Values;

            // Keys and Values are parallel lists. If a key repeats, its last readable value wins.
            for (int i = 0; i < keys.Count; i++)
            {
                var key = keys[i];
                var val = values[i];

                if (key == "UpAxis" && val.TryGetIntValue(out var upAxisValue))
                {
                    upAxis = upAxisValue;
                }

                if (key == "UpAxisSign" && val.TryGetIntValue(out var upAxisSignValue))
                {
                    upAxisSign = upAxisSignValue;
                }

                if (key == "FrontAxis" && val.TryGetIntValue(out var frontAxisValue))
                {
                    frontAxis = frontAxisValue;
                }

                if (key == "FrontAxisSign" && val.TryGetIntValue(out var frontAxisSignValue))
                {
                    frontAxisSign = frontAxisSignValue;
                }

                if (key == "CoordAxis" && val.TryGetIntValue(out var coordAxisValue))
                {
                    coordAxis = coordAxisValue;
                }

                if (key == "CoordAxisSign" && val.TryGetIntValue(out var coordAxisSignValue))
                {
                    coordAxisSign = coordAxisSignValue;
                }

                if (key == "UnitScaleFactor" && val.TryGetFloatValue(out var value))
                {
                    unitScaleFactor = value;
                }
            }

            var upAxisVec = Vector3.zero;
            var forwardAxisVec = Vector3.zero;
            var rightAxisVec = Vector3.zero;

            // Axis values index a Vector3, so they must be 0, 1 or 2. Each basis vector carries
            // its sign and the unit scale; for example, UpAxis 1 with UpAxisSign -1 and scale 100
            // gives upAxisVec (0,-100,0).
            upAxisVec[upAxis] = upAxisSign * (float)unitScaleFactor;
            forwardAxisVec[frontAxis] = frontAxisSign * (float)unitScaleFactor;
            rightAxisVec[coordAxis] = coordAxisSign * (float)unitScaleFactor;

            // Matrix4x4 takes columns, so right, up and forward become rows 0, 1 and 2, and output
            // x, y and z are the dot products of a file-space vector with them. Example: UpAxis 2,
            // FrontAxis 1 and FrontAxisSign -1 map file z to y and file -y to z.
            var column0 = new Vector4(rightAxisVec.x, upAxisVec.x, forwardAxisVec.x, 0f);
            var column1 = new Vector4(rightAxisVec.y, upAxisVec.y, forwardAxisVec.y, 0f);
            var column2 = new Vector4(rightAxisVec.z, upAxisVec.z, forwardAxisVec.z, 0f);
            var column3 = new Vector4(0, 0, 0, 1);

            return new Matrix4x4(column0, column1, column2, column3);
        }
    }
}
