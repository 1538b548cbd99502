/*
 * Provides lazily created shared instances: one Computer object and one MyForms holder, each built
 * on first access and reused afterwards. MyForms hands out a default frmPing window and builds a
 * new one whenever the last one has been disposed, so closing that window does not break later
 * use.
 */
using Microsoft.VisualBasic.Devices;

namespace IxdaFen.My
{
	internal static class MyProject
	{
		private static Computer m_Computer;
		private static MyForms m_MyForms;

		internal static Computer Computer
		{
			get
			{
				if (m_Computer == null)
				{
					m_Computer = new Computer();
				}
				return m_Computer;
			}
		}

		internal static MyForms Forms
		{
			get
			{
				if (m_MyForms == null)
				{
					m_MyForms = new MyForms();
				}
				return m_MyForms;
			}
		}

		internal sealed class MyForms
		{
			private frmPing m_frmPing;

			// The default instance, made anew once disposed
			public frmPing frmPing
			{
				get
				{
					if (m_frmPing == null || m_frmPing.IsDisposed)
					{
						m_frmPing = new frmPing();
					}
					return m_frmPing;
				}
			}
		}
	}
}
