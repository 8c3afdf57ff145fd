/*
 * A station template grid of ground flags and obstacle types, width by height and addressed as [x,
 * y]. Before serialization the 2D arrays are flattened into a bit-packed byte array and an int
 * array. After deserialization they are rebuilt from those arrays using width and height.
 * Accessors ignore or default out-of-range coordinates, and Resize keeps the overlapping corner of
 * the old grid.
 */
using System;
using UnityEngine;

[Serializable]
public class TemplateData : ISerializationCallbackReceiver
{
	public void OnBeforeSerialize()
	{
		// Each cell maps to flat index x * height + y, eight cells per byte. For example, on a
		// 3-high grid cell (1, 2) is index 5, which is bit 5 of byte 0.
		this.groundArray = new byte[this.ground.Length / 8 + 10];
		for (int i = this.ground.Length - 1; i >= 0; i--)
		{
			int byteIndex = i / 8;
			int bitIndex = i % 8;
			if (this.ground[i / this.height, i % this.height])
			{
				this.groundArray[byteIndex] |= (byte)(1 << bitIndex);
			}
			else
			{
				this.groundArray[byteIndex] &= (byte)(~(byte)(1 << bitIndex));
			}
		}
		// Obstacles use the same x * height + y index, with one int per cell.
		this.obstacleArray = new int[this.obstacles.Length + 10];
		for (int j = 0; j < this.width; j++)
		{
			for (int k = 0; k < this.height; k++)
			{
				this.obstacleArray[j * this.height + k] = (int)this.obstacles[j, k];
			}
		}
	}

	public void OnAfterDeserialize()
	{
		this.ground = new bool[this.width, this.height];
		for (int i = this.width * this.height - 1; i >= 0; i--)
		{
			int byteIndex = i / 8;
			int bitIndex = i % 8;
			// The arrays are read back with the same index layout, so width and height must match
			// the values used when they were written.
			if ((this.groundArray[byteIndex] & (byte)(1 << bitIndex)) != 0)
			{
				this.ground[i / this.height, i % this.height] = true;
			}
			else
			{
				this.ground[i / this.height, i % this.height] = false;
			}
		}
		this.obstacles = new ObstacleType[this.width, this.height];
		for (int j = this.width * this.height - 1; j >= 0; j--)
		{
			this.obstacles[j / this.height, j % this.height] = (ObstacleType)this.obstacleArray[j];
		}
	}

	public GameObject GetBackgrounPrefab()
	{
		return Resources.Load<GroundView>("GroundView").gameObject;
	}

	public bool GetGroundAt(Point coords)
	{
		return this.ValidCoords(coords) && this.ground[coords.x, coords.y];
	}

	public ObstacleType GetObstacleAt(Point coords)
	{
		// Out-of-range coordinates give the enum's default value instead of throwing.
		return this.ValidCoords(coords) ? this.obstacles[coords.x, coords.y] : default(ObstacleType);
	}

	private bool ValidCoords(Point coords)
	{
		return coords.x >= 0 && coords.x < this.width && coords.y >= 0 && coords.y < this.height;
	}

	public void SetObstacleAt(Point point, ObstacleType type)
	{
		if (this.ValidCoords(point))
		{
			this.obstacles[point.x, point.y] = type;
		}
	}

	public void SetGroundAt(Point point, bool isGround)
	{
		if (this.ValidCoords(point))
		{
			this.ground[point.x, point.y] = isGround;
		}
	}

	public void Resize(Point size)
	{
		// Cells outside the new size are dropped, and new cells start with no ground and the
		// default obstacle.
		bool[,] newGround = new bool[size.x, size.y];
		int keptWidth = Math.Min(this.width, size.x);
		int keptHeight = Math.Min(this.height, size.y);
		for (int i = 0; i < keptWidth; i++)
		{
			for (int j = 0; j < keptHeight; j++)
			{
				newGround[i, j] = this.ground[i, j];
			}
		}
		ObstacleType[,] newObstacles = new ObstacleType[size.x, size.y];
		for (int k = 0; k < keptWidth; k++)
		{
			for (int l = 0; l < keptHeight; l++)
			{
				newObstacles[k, l] = this.obstacles[k, l];
			}
		}
		this.ground = newGround;
		this.obstacles = newObstacles;
		this.width = size.x;
		this.height = size.y;
	}

	public int id;

	public int width;

	public int height;

	public string name;

	public bool[,] ground;

	private ObstacleType[,] obstacles;

	[SerializeField]
	private byte[] groundArray;

	[SerializeField]
	private int[] obstacleArray;
}
