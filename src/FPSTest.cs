using System;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;

namespace WebSailing
{
	public class FPSTest : System.Windows.Forms.Form
	{
		private const int FPS=10000;
		private System.Drawing.Image image;
		private System.Drawing.Image offScreen;

		private void Test_Start()
		{
			int frames=0,secondStart=Environment.TickCount;
			int width=offScreen.Width,height=offScreen.Height;
			MovePoint [] corners={new MovePoint(0,0,width,height),
								 new MovePoint(image.Width,image.Height/4,width,height),
								 new MovePoint(image.Width/2,image.Height,width,height)};
			Image backImage = new Bitmap(width,height); 
			Graphics g=Graphics.FromImage(backImage),
				offs=Graphics.FromImage(offScreen);
			Brush br=new SolidBrush(Color.White),
				bl=new SolidBrush(Color.Black);

			while(!this.IsDisposed)
			{
				int now=Environment.TickCount;
				int elapsed=now-secondStart;
				// Milliseconds that the frames so far should take at FPS: at 10000, 0.1 ms each, so 50
				// frames give 5; sleep only when ahead of that.
				int dueTime=(int)(frames*(1000.0f/FPS));
				g.FillRectangle(br,0,0,width,height);
				// Points are upper-left, upper-right and lower-left corners of the drawn
				// parallelogram.
				g.DrawImage(this.image,new Point [] {(Point)corners[0],(Point)corners[1],(Point)corners[2]});
				// The frame is built on backImage first, so offScreen never holds the white fill
				// without the image. The lock keeps OnPaint from reading offScreen meanwhile.
				lock(offScreen)offs.DrawImage(backImage,0,0);
				corners[0].Next(2);
				corners[1].Next(3);
				corners[2].Next(4);
				if(dueTime>elapsed)Thread.Sleep(dueTime-elapsed);
				try{this.Invoke(new MethodInvoker(this.Refresh));}catch(InvalidOperationException){}
				frames++;
				// Each elapsed second, that second's count goes to the title and restarts.
				if(elapsed>=1000)
				{
					try{this.Invoke(new MethodInvoker(delegate{this.Text="WSビデオベンチ  FPS="+frames;}));}catch(InvalidOperationException){}
					secondStart=now;
					frames=0;
				}
			}
			g.Dispose();
			offs.Dispose();
			br.Dispose();
			bl.Dispose();
			backImage.Dispose();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			lock(offScreen)e.Graphics.DrawImage(offScreen,0,0);
		}

		public FPSTest(System.Drawing.Image image,int width,int height)
		{
			this.Width=width;
			this.Height=height;
			// フォームで、描画処理を自前で行うように設定する。
			this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
			this.image=image;
			offScreen = new Bitmap(width,height); 
			Thread test=new Thread(new ThreadStart(Test_Start));
			test.Start();
		}

	}
}
