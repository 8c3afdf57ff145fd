// Stand-in for TextMesh Pro (TMPro), state only: finds the link under a screen point. Nothing is laid out here, so a
// text is taken to fill its rect: its lines share the rect's height from the top, and the characters of a line share
// the rect's width from the left.
using UnityEngine;

namespace TMPro
{
    public static class TMP_TextUtilities
    {
        /// <summary>The index in textInfo.linkInfo of the link under the point, or -1. The camera is null for an
        /// overlay canvas, whose screen points are world points.</summary>
        public static int FindIntersectingLink(TMP_Text text, Vector3 position, Camera camera)
        {
            var point = camera == null ? position : camera.ScreenToWorldPoint(position);
            var corners = new Vector3[4];
            text.rectTransform.GetWorldCorners(corners);
            float width = corners[2].x - corners[0].x, height = corners[2].y - corners[0].y;
            if (width <= 0f || height <= 0f) return -1;
            float fx = (point.x - corners[0].x) / width, fy = (corners[2].y - point.y) / height;
            if (fx < 0f || fx >= 1f || fy < 0f || fy >= 1f) return -1;

            var info = text.textInfo;
            var lines = info.visibleText.Split('\n');
            int line = (int)(fy * lines.Length);
            if (lines[line].Length == 0) return -1;
            int index = (int)(fx * lines[line].Length);
            for (int i = 0; i < line; i++) index += lines[i].Length + 1;
            for (int i = 0; i < info.linkInfo.Length; i++)
            {
                var link = info.linkInfo[i];
                if (index >= link.linkTextfirstCharacterIndex && index < link.linkTextfirstCharacterIndex + link.linkTextLength) return i;
            }
            return -1;
        }
    }
}
