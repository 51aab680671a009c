namespace TELTANEX.VALRIBEX.Networking {
	using System.Windows.Forms;

	/// <summary>Network layer built on the <see cref="Router"/>.</summary>
	public class Network : Router {
		/// <summary>Constructor passes the calling form to the Router</summary>
		public Network(Form caller)
			: base(caller) { }
	}
}
