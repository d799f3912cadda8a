/*
 * Label that shows its hover text while the mouse is over it and fades its background through
 * darker grays on a 50 ms timer. Pressing and releasing the mouse set fixed shades, and leaving
 * restores the starting colour and clears the text.
 */
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System;

namespace HoverEffects
{
	internal class HoverLabel : Label
	{
		private Timer fadeTimer;

		private Color _backcolor = Color.Transparent;
		private int fadeStep;
		private string tooltip;
		[ToolboxItem("Text2")]
		public string HoverText
		{
			get
			{
				return tooltip;
			}
			set
			{
				tooltip = value;
			}
		}

		public HoverLabel()
			: base()
		{
			this.BackColor = Color.Transparent;
			// Remembered so that OnMouseLeave can restore it after the fade.
			_backcolor = this.BackColor;
      
      
			fadeTimer = new Timer();
			fadeTimer.Interval = 50;
			fadeTimer.Tick += new EventHandler(FadeTimer_Tick);
		}

		/// <summary>
		/// Each tick moves one shade: ticks one to four set Gainsboro, LightGray, Silver and
		/// DarkGray, and the fifth stops the timer and resets the counter, leaving DarkGray in
		/// place.
		/// </summary>
		private void FadeTimer_Tick(object sender, EventArgs e)
		{


			fadeStep++;
			if (fadeStep == 1)
			{
				this.BackColor = Color.Gainsboro;
				return;
			}
			if (fadeStep == 2)
			{
				this.BackColor = Color.LightGray;
				return;
			}
			if (fadeStep == 3)
			{
				this.BackColor = Color.Silver;
				return;
			}
			if (fadeStep == 4)
			{
				this.BackColor = Color.DarkGray;
				return;
			}
			fadeTimer.Stop();
			fadeStep = 0;

		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			this.BackColor = Color.Gray;
			base.OnMouseDown(e);
		}
		protected override void OnMouseUp(MouseEventArgs e)
		{
			this.BackColor = Color.DarkGray;
			base.OnMouseUp(e); 
		}

		protected override void OnMouseEnter(EventArgs e)
		{
			this.Text = tooltip;
			fadeTimer.Start();
			base.OnMouseEnter(e);
		}
		protected override void OnMouseLeave(EventArgs e)
		{
			// The timer stops before the colour is restored, so no pending tick recolours the
			// label. The counter is reset, so re-entering starts the fade from its first shade.
			fadeTimer.Stop();
			fadeStep = 0;
			this.Text = "";
			this.BackColor = _backcolor;
			this.Update();
			base.OnMouseLeave(e);
		}
	}
}
