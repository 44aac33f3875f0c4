/*
 * Static texture and file helpers: stamping one texture onto a copy of another, reading a file's
 * bytes and decoding them into a Texture2D, and writing PNGs into Application.persistentDataPath.
 * Copy2SDpath loads a texture from Resources, resizes it with SizeTextureBilinear and saves it as
 * a PNG only when the target file is missing. CopyImageByteToSDPath always replaces the file. The
 * GetPixel calls need readable source textures.
 */
using UnityEngine;
using System.IO;

public class ImageTool : MonoBehaviour {
    /// <summary>
    /// Copies tex_base and overwrites a block of its pixels with tex_code. The block's lower-left
    /// corner is at (212, 157) when posRight is true and at (0, 0) otherwise; tex_base itself stays
    /// unchanged.
    /// </summary>
    public static Texture2D MakeImage( Texture2D tex_base , Texture2D tex_code,bool posRight =true)
    {
        //复制一份底图
        Texture2D resultTex = Texture2D.Instantiate(tex_base);

        float x_0 = 0;
        float y_0 = 0;

        if (posRight)
        {
            x_0 = 212;
            y_0 = 157;
        }
        else
        {
            x_0 = 0;
        }

        //在对应的像素赋值上二维码的颜色
        for (int x = 0; x < tex_code.width; x++)
        {
            for (int y = 0; y < tex_code.height; y++)
            {
                float nx = x + x_0;
                float ny = y + y_0;

                Color codeColor = tex_code.GetPixel(x, y);

                resultTex.SetPixel((int)nx, (int)ny, codeColor);
            }
        }

        // Apply uploads the changed pixels so the returned texture shows the stamp when drawn.
        resultTex.Apply();
        return resultTex;
    }
	//图片 转 byte[]
	public static  byte[] Image2Byte(string path)
	{
        Debug.Log(" @ ! the texture path is + !!    "+path);
		// Reads the whole file into an array sized to its length; a missing path throws from the
		// FileStream constructor.
		FileStream files = new FileStream(path, FileMode.Open, FileAccess.Read);
		files.Seek(0, SeekOrigin.Begin);
		byte[] bytes = new byte[files.Length];
		files.Read(bytes, 0, (int)files.Length);
		files.Close();
		files.Dispose();
		files = null;

		return bytes;
	}

	public static Texture2D BytesToTexture2D(byte[] bytes,int w=200,int h=200)
	{
		Texture2D tex = new Texture2D (w, h);
		// On success LoadImage resizes the texture to the decoded image, so w and h only set the
		// size the texture starts with.
		tex.LoadImage (bytes);
		return tex;
	}

    /// <summary>
    /// 拷贝导存放到目录下
    /// </summary>
    public static void Copy2SDpath(string imgName, Vector2 size)
    {
        // Target is persistentDataPath/imgName.png; if that file already exists, nothing is loaded
        // or written.
        string sdPath = Application.persistentDataPath + "/" + imgName + ".png";
        if (!File.Exists(sdPath))
        {
            //不存在则copy
            Debug.LogError("文件不存在");

            // imgName also serves as the Resources path; a missing or non-texture asset gives
            // null, and then nothing is written.
            var texture = Resources.Load(imgName) as Texture2D;

            if (texture != null)
            {
                texture = SizeTextureBilinear(texture, size);

                File.WriteAllBytes(sdPath, texture.EncodeToPNG());
            }
        }
        else
        {
            Debug.LogError("文件已存在:" + sdPath);
        }
    }

    /// <summary>
    /// 将图片数据二进制保存到设备为png图片
    /// </summary>
    /// <param name="imageName">图片名称</param>
    /// <param name="imageData">图片二进制数据</param>
    public static void CopyImageByteToSDPath(string imageName, byte[] imageData)
    {
        // Any file with the same name is deleted first, so the new bytes always replace it; they
        // are written exactly as given.
        string sdPath = Application.persistentDataPath + "/" + imageName + ".png";

        //先删除同名文件
        if (File.Exists(sdPath))
        {
            File.Delete(sdPath);
            Debug.Log("删除原图片");
        }

        File.WriteAllBytes(sdPath, imageData);
        Debug.Log("分享图片已拷贝:" + sdPath);
    }

    /// <summary>
    /// Resamples to size, rounded up on each axis, by bilinear interpolation. Each target pixel
    /// maps back to source position (x * scaleX, y * scaleY) and blends the four surrounding source
    /// pixels. Example: shrinking width 100 to 50 gives scaleX 2, so target x 3 samples source x 6
    /// and 7 with weights 1 and 0.
    /// </summary>
    public static Texture2D SizeTextureBilinear(Texture2D originalTexture, Vector2 size)
    {
        // 创建新的纹理
        Texture2D newTexture = new Texture2D(Mathf.CeilToInt(size.x), Mathf.CeilToInt(size.y));

        // 计算新纹理和原始纹理的尺寸比例
        float scaleX = originalTexture.width / size.x;
        float scaleY = originalTexture.height / size.y;

        int xMax = originalTexture.width - 1;
        int yMax = originalTexture.height - 1;

        for (int y = 0; y < newTexture.height; y++)
        {
            for (int x = 0; x < newTexture.width; x++)
            {
                // 计算新纹理中的当前像素点在原始纹理中的位置
                float newX = x * scaleX;
                float newY = y * scaleY;

                // 获取原始纹理中的上下左右四个像素点
                int x1 = Mathf.Min(xMax, Mathf.FloorToInt(newX));
                int y1 = Mathf.Min(yMax, Mathf.FloorToInt(newY));
                // Clamping x2 and y2 keeps the right and upper neighbours inside the source when
                // x1 or y1 is already the last column or row.
                int x2 = Mathf.Min(xMax, x1 + 1);
                int y2 = Mathf.Min(yMax, y1 + 1);

                // 计算插值比例
                float xRatio = newX - x1;
                float yRatio = newY - y1;
                float xOpposite = 1 - xRatio;
                float yOpposite = 1 - yRatio;

                // 计算四个像素点的颜色值
                Color color1 = originalTexture.GetPixel(x1, y1);
                Color color2 = originalTexture.GetPixel(x2, y1);
                Color color3 = originalTexture.GetPixel(x1, y2);
                Color color4 = originalTexture.GetPixel(x2, y2);

                // 计算插值结果
                Color newColor = new Color(
                    Mathf.Clamp01(color1.r * xOpposite * yOpposite + color2.r * xRatio * yOpposite + color3.r * xOpposite * yRatio + color4.r * xRatio * yRatio),
                    Mathf.Clamp01(color1.g * xOpposite * yOpposite + color2.g * xRatio * yOpposite + color3.g * xOpposite * yRatio + color4.g * xRatio * yRatio),
                    Mathf.Clamp01(color1.b * xOpposite * yOpposite + color2.b * xRatio * yOpposite + color3.b * xOpposite * yRatio + color4.b * xRatio * yRatio),
                    Mathf.Clamp01(color1.a * xOpposite * yOpposite + color2.a * xRatio * yOpposite + color3.a * xOpposite * yRatio + color4.a * xRatio * yRatio)
                );

                // 设置新纹理的像素值
                newTexture.SetPixel(x, y, newColor);
            }
        }

        // Apply uploads the SetPixel results so the resized texture can be drawn.
        newTexture.Apply();

        return newTexture;
    }
}
