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
			int f=0,f1=Environment.TickCount;
			int Width=offScreen.Width,Height=offScreen.Height;
			MovePoint [] Mdp={new MovePoint(0,0,Width,Height),
								 new MovePoint(image.Width,image.Height/4,Width,Height),
								 new MovePoint(image.Width/2,image.Height,Width,Height)};
			Image backImage = new Bitmap(Width,Height); 
			Graphics g=Graphics.FromImage(backImage),
				offs=Graphics.FromImage(offScreen);
			Brush br=new SolidBrush(Color.White),
				bl=new SolidBrush(Color.Black);

			while(!this.IsDisposed)
			{
				int f2=Environment.TickCount;
				int f3=f2-f1;
				// Milliseconds that f frames should take at FPS: at 10000, 0.1 ms each, so 50
				// frames give 5; sleep only when ahead of that.
				int f4=(int)(f*(1000.0f/FPS));
				g.FillRectangle(br,0,0,Width,Height);
				// Points are upper-left, upper-right and lower-left corners of the drawn
				// parallelogram.
				g.DrawImage(this.image,new Point [] {(Point)Mdp[0],(Point)Mdp[1],(Point)Mdp[2]});
				// The frame is built on backImage first, so offScreen never holds the white fill
				// without the image. The lock keeps OnPaint from reading offScreen meanwhile.
				lock(offScreen)offs.DrawImage(backImage,0,0);
				Mdp[0].Next(2);
				Mdp[1].Next(3);
				Mdp[2].Next(4);
				if(f4>f3)Thread.Sleep(f4-f3);
				try{this.Invoke(new MethodInvoker(this.Refresh));}catch(InvalidOperationException){}
				f++;
				// Each elapsed second, that second's count goes to the title and restarts.
				if(f3>=1000)
				{
					try{this.Invoke(new MethodInvoker(delegate{this.Text="WSビデオベンチ  FPS="+f;}));}catch(InvalidOperationException){}
					f1=f2;
					f=0;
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

		public FPSTest(System.Drawing.Image ie,int width,int height)
		{
			this.Width=width;
			this.Height=height;
			// フォームで、描画処理を自前で行うように設定する。
			this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
			this.image=ie;
			offScreen = new Bitmap(width,height); 
			Thread test=new Thread(new ThreadStart(Test_Start));
			test.Start();
		}

	}
}
