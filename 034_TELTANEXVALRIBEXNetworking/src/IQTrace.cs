namespace TELTANEX.VALRIBEX.Networking {
	using System;
	using System.Windows.Forms;
	using Utilities;

	/// <summary>
	/// Network trace window: one line per frame sent or received (direction, message, length,
	/// from, to, dispatched or not); the selected line's decoded message and raw bytes show below.
	/// Items may be added from any thread.
	/// </summary>
	public class IQTrace : Form {
		public enum IQDirection { SEND, RECEIVE }

		/// <summary>What the trace keeps of one frame.</summary>
		public class IQTraceMessageItem {
			public IQDirection _Dir;
			public string _sMessageName;
			public uint _nLength;
			public IQNetAddress _From;
			public IQNetAddress _To;
			public IQNetHeader _frameHeader;
			public string _sMessageData;
			public string _sFrameData;
			public bool _bDispatched;

			public override string ToString() {
				return string.Format("{0,-7} {1,-28} {2,6} {3} -> {4}{5}", _Dir, _sMessageName, _nLength, _From, _To,
					_Dir == IQDirection.RECEIVE && !_bDispatched ? "  (not dispatched)" : "");
			}
		}

		private ListBox _list = new ListBox();
		private TextBox _detail = new TextBox();

		public IQTrace() {
			Text = "Network Trace";
			Width = 900;
			Height = 600;
			_detail.Multiline = true;
			_detail.ReadOnly = true;
			_detail.ScrollBars = ScrollBars.Both;
			_detail.Dock = DockStyle.Bottom;
			_detail.Height = 200;
			_list.Dock = DockStyle.Fill;
			_list.HorizontalScrollbar = true;
			_list.SelectedIndexChanged += (s, e) => {
				IQTraceMessageItem item = _list.SelectedItem as IQTraceMessageItem;
				_detail.Text = item == null ? (_list.SelectedItem ?? "").ToString() : item._sMessageData + "\r\n" + item._sFrameData;
			};
			Controls.Add(_list);
			Controls.Add(_detail);
		}

		public void AddMessageItem(IQTraceMessageItem item) {
			Add(item);
		}

		public void AddString(string message) {
			Add(message);
		}

		private void Add(object line) {
			if (IsDisposed)
				return;
			if (InvokeRequired) {
				BeginInvoke(new Action<object>(Add), line);
				return;
			}
			_list.Items.Add(line);
		}
	}
}
