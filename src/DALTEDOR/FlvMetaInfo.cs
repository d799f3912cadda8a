using System;

namespace DALTEDOR
{
	public class FlvMetaInfo
	{
		public FlvMetaInfo(bool exist, double duration, double videoDataRate, double audioDataRate, double width, double height, double fileSize, DateTime date)
		{
			Exist = exist;
			Duration = duration;
			VideoDataRate = videoDataRate;
			AudioDataRate = audioDataRate;
			Width = width;
			Height = height;
			FileSize = fileSize;
			Date = date;
		}

		public bool Exist { get; private set; }
		public double Duration { get; private set; }
		public double VideoDataRate { get; private set; }
		public double AudioDataRate { get; private set; }
		public double Width { get; private set; }
		public double Height { get; private set; }
		public double FileSize { get; private set; }
		public DateTime Date { get; private set; }
	}
}
