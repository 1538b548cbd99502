using Microsoft.VisualBasic.CompilerServices;
namespace IxdaFen
{
    public partial class frmMain : System.Windows.Forms.Form
    {
        internal virtual System.Windows.Forms.TextBox txtEapPwd
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get { return _txtEapPwd; }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                System.EventHandler val = this.txtEapPwd_TextChanged;
                if (_txtEapPwd != null)
                {
                    _txtEapPwd.TextChanged -= val;
                }
                _txtEapPwd = value;
                if (_txtEapPwd != null)
                {
                    _txtEapPwd.TextChanged += val;
                }
            }
        }

        internal virtual System.Windows.Forms.TextBox txtEapUsername
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get { return _txtEapUsername; }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                System.EventHandler val = this.txtEapUsername_TextChanged;
                if (_txtEapUsername != null)
                {
                    _txtEapUsername.TextChanged -= val;
                }
                _txtEapUsername = value;
                if (_txtEapUsername != null)
                {
                    _txtEapUsername.TextChanged += val;
                }
            }
        }

        internal virtual System.Windows.Forms.ComboBox cboEapInnerAuth
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get { return _cboEapInnerAuth; }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                System.EventHandler val = this.cboEapInnerAuth_SelectedIndexChanged;
                if (_cboEapInnerAuth != null)
                {
                    _cboEapInnerAuth.SelectedIndexChanged -= val;
                }
                _cboEapInnerAuth = value;
                if (_cboEapInnerAuth != null)
                {
                    _cboEapInnerAuth.SelectedIndexChanged += val;
                }
            }
        }

        internal virtual System.Windows.Forms.ComboBox cboEapOuterAuth
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get { return _cboEapOuterAuth; }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                System.EventHandler val = this.cboEapOuterAuth_SelectedIndexChanged;
                if (_cboEapOuterAuth != null)
                {
                    _cboEapOuterAuth.SelectedIndexChanged -= val;
                }
                _cboEapOuterAuth = value;
                if (_cboEapOuterAuth != null)
                {
                    _cboEapOuterAuth.SelectedIndexChanged += val;
                }
            }
        }

        internal virtual System.Windows.Forms.Label Label52
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get { return _Label52; }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set { _Label52 = value; }
        }

        internal virtual System.Windows.Forms.Label Label51
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get { return _Label51; }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set { _Label51 = value; }
        }

        internal virtual System.Windows.Forms.Label Label50
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get { return _Label50; }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set { _Label50 = value; }
        }

        internal virtual System.Windows.Forms.Label Label49
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get { return _Label49; }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set { _Label49 = value; }
        }

        internal virtual System.Windows.Forms.GroupBox GroupBox15
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get { return _GroupBox15; }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set { _GroupBox15 = value; }
        }

        internal virtual System.Windows.Forms.TextBox txtWEP4
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get { return _txtWEP4; }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set { _txtWEP4 = value; }
        }

        internal virtual System.Windows.Forms.TextBox txtWEP3
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get { return _txtWEP3; }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set { _txtWEP3 = value; }
        }

        internal virtual System.Windows.Forms.TextBox txtWEP2
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get { return _txtWEP2; }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set { _txtWEP2 = value; }
        }

        internal virtual System.Windows.Forms.TextBox txtWEP1
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get { return _txtWEP1; }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                System.EventHandler val = txtWEP1_TextChanged;
                System.EventHandler val2 = txtWEP1_GotFocus;
                if (_txtWEP1 != null)
                {
                    _txtWEP1.TextChanged -= val;
                    _txtWEP1.GotFocus -= val2;
                }
                _txtWEP1 = value;
                if (_txtWEP1 != null)
                {
                    _txtWEP1.TextChanged += val;
                    _txtWEP1.GotFocus += val2;
                }
            }
        }

        internal virtual System.Windows.Forms.Label Label48
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get { return _Label48; }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set { _Label48 = value; }
        }

        internal virtual System.Windows.Forms.Label Label47
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get { return _Label47; }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set { _Label47 = value; }
        }

        internal virtual System.Windows.Forms.Label Label46
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get { return _Label46; }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set { _Label46 = value; }
        }

        internal virtual System.Windows.Forms.Label Label45
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get { return _Label45; }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set { _Label45 = value; }
        }

        internal virtual System.Windows.Forms.TextBox txtWPA
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get { return _txtWPA; }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                System.EventHandler val = this.txtWPA_TextChanged;
                if (_txtWPA != null)
                {
                    _txtWPA.TextChanged -= val;
                }
                _txtWPA = value;
                if (_txtWPA != null)
                {
                    _txtWPA.TextChanged += val;
                }
            }
        }

        internal virtual System.Windows.Forms.Label Label44
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get { return _Label44; }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set { _Label44 = value; }
        }

        internal virtual System.Windows.Forms.ComboBox cboAuth
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get { return _cboAuth; }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                System.EventHandler val = this.cboAuth_SelectedIndexChanged;
                if (_cboAuth != null)
                {
                    _cboAuth.SelectedIndexChanged -= val;
                }
                _cboAuth = value;
                if (_cboAuth != null)
                {
                    _cboAuth.SelectedIndexChanged += val;
                }
            }
        }

        internal virtual System.Windows.Forms.Label Label43
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get { return _Label43; }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set { _Label43 = value; }
        }

        internal virtual System.Windows.Forms.GroupBox gbApScan
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get { return _gbApScan; }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set { _gbApScan = value; }
        }

        internal virtual System.Windows.Forms.Button btnSetAutoAP
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get { return _btnSetAutoAP; }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                System.EventHandler val = this.btnSetAutoAP_Click;
                if (_btnSetAutoAP != null)
                {
                    _btnSetAutoAP.Click -= val;
                }
                _btnSetAutoAP = value;
                if (_btnSetAutoAP != null)
                {
                    _btnSetAutoAP.Click += val;
                }
            }
        }

        internal virtual System.Windows.Forms.Button btnApScan
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get { return _btnApScan; }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                System.EventHandler val = this.btnApScan_Click;
                if (_btnApScan != null)
                {
                    _btnApScan.Click -= val;
                }
                _btnApScan = value;
                if (_btnApScan != null)
                {
                    _btnApScan.Click += val;
                }
            }
        }

        internal virtual System.Windows.Forms.ListView lvAP
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get { return _lvAP; }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                System.EventHandler val = new System.EventHandler(this.lvAP_SelectedIndexChanged);
                if (_lvAP != null)
                {
                    _lvAP.SelectedIndexChanged -= val;
                }
                _lvAP = value;
                if (_lvAP != null)
                {
                    _lvAP.SelectedIndexChanged += val;
                }
            }
        }

        internal virtual System.Windows.Forms.ColumnHeader ColumnHeader1
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get { return _ColumnHeader1; }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set { _ColumnHeader1 = value; }
        }

        internal virtual System.Windows.Forms.ColumnHeader ColumnHeader2
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get { return _ColumnHeader2; }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set { _ColumnHeader2 = value; }
        }

        internal virtual System.Windows.Forms.ColumnHeader ColumnHeader3
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get { return _ColumnHeader3; }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set { _ColumnHeader3 = value; }
        }

        internal virtual System.Windows.Forms.ColumnHeader ColumnHeader4
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get { return _ColumnHeader4; }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set { _ColumnHeader4 = value; }
        }

        internal virtual System.Windows.Forms.ColumnHeader ColumnHeader5
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get { return _ColumnHeader5; }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set { _ColumnHeader5 = value; }
        }

        internal virtual System.Windows.Forms.ColumnHeader ColumnHeader6
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get { return _ColumnHeader6; }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set { _ColumnHeader6 = value; }
        }

        internal virtual System.Windows.Forms.TabPage tpOption
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get { return _tpOption; }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set { _tpOption = value; }
        }

        internal virtual System.Windows.Forms.CheckBox chkDebug
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get { return _chkDebug; }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                System.EventHandler val = this.chkDebug_CheckedChanged;
                if (_chkDebug != null)
                {
                    _chkDebug.CheckedChanged -= val;
                }
                _chkDebug = value;
                if (_chkDebug != null)
                {
                    _chkDebug.CheckedChanged += val;
                }
            }
        }

        internal virtual System.Windows.Forms.GroupBox GroupBox10
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get { return _GroupBox10; }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set { _GroupBox10 = value; }
        }

        internal virtual System.Windows.Forms.ComboBox cboRegDomain
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get { return _cboRegDomain; }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set { _cboRegDomain = value; }
        }

        internal virtual System.Windows.Forms.Label Label6
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get { return _Label6; }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set { _Label6 = value; }
        }

        internal virtual System.Windows.Forms.GroupBox GroupBox4
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get { return _GroupBox4; }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set { _GroupBox4 = value; }
        }

        internal virtual System.Windows.Forms.NumericUpDown numScan
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get { return _numScan; }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                System.EventHandler val = this.numScan_ValueChanged;
                if (_numScan != null)
                {
                    _numScan.ValueChanged -= val;
                }
                _numScan = value;
                if (_numScan != null)
                {
                    _numScan.ValueChanged += val;
                }
            }
        }

        internal virtual System.Windows.Forms.NumericUpDown numNagle
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get { return _numNagle; }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                System.EventHandler val = this.numNagle_ValueChanged;
                if (_numNagle != null)
                {
                    _numNagle.ValueChanged -= val;
                }
                _numNagle = value;
                if (_numNagle != null)
                {
                    _numNagle.ValueChanged += val;
                }
            }
        }

        internal virtual System.Windows.Forms.NumericUpDown numTcpTimeout
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get { return _numTcpTimeout; }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                System.EventHandler val = this.numTcpTimeout_ValueChanged;
                if (_numTcpTimeout != null)
                {
                    _numTcpTimeout.ValueChanged -= val;
                }
                _numTcpTimeout = value;
                if (_numTcpTimeout != null)
                {
                    _numTcpTimeout.ValueChanged += val;
                }
            }
        }

        internal virtual System.Windows.Forms.NumericUpDown numAssTimeout
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get { return _numAssTimeout; }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                System.EventHandler val = this.numAssTimeout_ValueChanged;
                if (_numAssTimeout != null)
                {
                    _numAssTimeout.ValueChanged -= val;
                }
                _numAssTimeout = value;
                if (_numAssTimeout != null)
                {
                    _numAssTimeout.ValueChanged += val;
                }
            }
        }

        internal virtual System.Windows.Forms.NumericUpDown numConnTimeout
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get { return _numConnTimeout; }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                System.EventHandler val = this.numConnTimeout_ValueChanged;
                if (_numConnTimeout != null)
                {
                    _numConnTimeout.ValueChanged -= val;
                }
                _numConnTimeout = value;
                if (_numConnTimeout != null)
                {
                    _numConnTimeout.ValueChanged += val;
                }
            }
        }

        internal virtual System.Windows.Forms.Label Label54
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get { return _Label54; }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set { _Label54 = value; }
        }

        internal virtual System.Windows.Forms.Label Label53
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get { return _Label53; }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set { _Label53 = value; }
        }

        internal virtual System.Windows.Forms.Label Label24
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get { return _Label24; }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set { _Label24 = value; }
        }

        internal virtual System.Windows.Forms.Label Label23
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get { return _Label23; }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set { _Label23 = value; }
        }

        internal virtual System.Windows.Forms.Label Label32
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get { return _Label32; }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set { _Label32 = value; }
        }

        internal virtual System.Windows.Forms.Label Label31
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get { return _Label31; }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set { _Label31 = value; }
        }

        internal virtual System.Windows.Forms.Label Label22
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get { return _Label22; }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set { _Label22 = value; }
        }

        internal virtual System.Windows.Forms.Label Label21
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get { return _Label21; }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set { _Label21 = value; }
        }

        internal virtual System.Windows.Forms.Label Label20
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get { return _Label20; }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set { _Label20 = value; }
        }

        internal virtual System.Windows.Forms.Label Label19
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get { return _Label19; }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set { _Label19 = value; }
        }

        internal virtual System.Windows.Forms.GroupBox GroupBox14
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get { return _GroupBox14; }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set { _GroupBox14 = value; }
        }

        internal virtual System.Windows.Forms.TextBox txtAutoBSSID
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get { return _txtAutoBSSID; }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                System.EventHandler val = this.txtAutoBSSID_TextChanged;
                if (_txtAutoBSSID != null)
                {
                    _txtAutoBSSID.TextChanged -= val;
                }
                _txtAutoBSSID = value;
                if (_txtAutoBSSID != null)
                {
                    _txtAutoBSSID.TextChanged += val;
                }
            }
        }

        internal virtual System.Windows.Forms.TextBox txtAutoSSID
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get { return _txtAutoSSID; }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                System.EventHandler val = this.txtAutoSSID_TextChanged;
                if (_txtAutoSSID != null)
                {
                    _txtAutoSSID.TextChanged -= val;
                }
                _txtAutoSSID = value;
                if (_txtAutoSSID != null)
                {
                    _txtAutoSSID.TextChanged += val;
                }
            }
        }

        internal virtual System.Windows.Forms.Label Label37
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get { return _Label37; }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set { _Label37 = value; }
        }

        internal virtual System.Windows.Forms.Label Label36
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get { return _Label36; }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set { _Label36 = value; }
        }

        internal virtual System.Windows.Forms.ComboBox cboAutoChnl
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get { return _cboAutoChnl; }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                System.EventHandler val = this.cboAutoChnl_SelectedIndexChanged;
                if (_cboAutoChnl != null)
                {
                    _cboAutoChnl.SelectedIndexChanged -= val;
                }
                _cboAutoChnl = value;
                if (_cboAutoChnl != null)
                {
                    _cboAutoChnl.SelectedIndexChanged += val;
                }
            }
        }

        internal virtual System.Windows.Forms.Label Label35
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get { return _Label35; }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set { _Label35 = value; }
        }

        internal virtual System.Windows.Forms.ComboBox cboAutoMode
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get { return _cboAutoMode; }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                System.EventHandler val = this.cboAutoMode_SelectedIndexChanged;
                if (_cboAutoMode != null)
                {
                    _cboAutoMode.SelectedIndexChanged -= val;
                }
                _cboAutoMode = value;
                if (_cboAutoMode != null)
                {
                    _cboAutoMode.SelectedIndexChanged += val;
                }
            }
        }

        internal virtual System.Windows.Forms.Label Label30
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get { return _Label30; }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set { _Label30 = value; }
        }

        internal virtual System.Windows.Forms.Label Label29
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get { return _Label29; }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set { _Label29 = value; }
        }
    }
}
