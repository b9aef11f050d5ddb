// Stand-in for the Unity engine: a 2D texture; a loaded one takes its size from the PNG header.
using System;
using System.Buffers.Binary;

namespace UnityEngine {
    public class Texture2D : Texture {
        internal Texture2D(byte[] png) {
            width = BinaryPrimitives.ReadInt32BigEndian(png.AsSpan(16));
            height = BinaryPrimitives.ReadInt32BigEndian(png.AsSpan(20));
        }
    }
}
