/*
 * Builds and rebinds the items of a C1InputPanel from a data source and data member. The setters
 * store the pair and route to ApplyBinding. ApplyBinding either points existing items at the new
 * source, or builds a default layout through CreateDefaultLayout. The layout reads the property
 * descriptors from the panel's CurrencyManager and adds a header, a navigator and a separator. It
 * then adds one labeled, bound editor per supported property type, names each item through its
 * site, assigns accelerator keys and equalizes label widths. _dataSource and _dataMember are
 * shared by every step, so they are assigned before any layout work starts.
 */
using System;

namespace C1.Win.C1InputPanel
{
	#region Enumerations

	#endregion Enumerations

	#region Internals
	internal class InputPanelBinder
	{
		#region Constants
		/// <summary>
		/// Applied as the width of generated text boxes, not labels; label widths are set later by
		/// InternalCalcCaptionWidth.
		/// </summary>
		const int LABEL_WIDTH = 200;
		const int SEPARATOR_LENGTH = 333;
		const int TEXTBOX_WIDTH = 100;
		const int NUMERICBOX_WIDTH = 100;
		const int PICTUREBOX_SIZE = 90;
		const int MIN_PICTUREBOX_SIZE = 90;
		#endregion Constants

		#region Fields (3)

		/// <summary>
		/// Panel whose Items, BindingContext, Site, DataSource/DataMember and update state every
		/// method here reads or changes.
		/// </summary>
		private C1InputPanel _parent;

		private object _dataSource;

		private string _dataMember = string.Empty;
		#endregion Fields

		#region Constructors (1)

		internal InputPanelBinder(C1InputPanel parent)
		{
			this._parent = parent;
		}

		#endregion Constructors

		#region Accessors (4)

		internal object GetDataSource()
		{
			return _dataSource; 
		}

		/// <summary>
		/// On replacing an existing source, the member is cleared before rebinding. A member set
		/// while no source existed is kept and applied together with the first source.
		/// </summary>
		internal void SetDataSource(object value)
		{
			if (_dataSource != value)
			{
				if (_dataSource != null)
				{
					_dataMember = string.Empty;
				}

				this.ApplyBinding(value, _dataMember); 
			}
		}

		internal string GetDataMember()
		{
			return _dataMember; 
		}

		/// <summary>
		/// Null is normalized to empty. With no source yet, the member is only stored and no layout
		/// work happens until a source arrives.
		/// </summary>
		internal void SetDataMember(string value)
		{
			if (value == null)
			{
				value = string.Empty;
			}

			if (_dataMember != value)
			{
				if (_dataSource != null)
				{
					this.ApplyBinding(_dataSource, value);
				}
				else
				{
					_dataMember = value; 
				}
			}
		}

		#endregion Accessors

		#region Methods

		/// <summary>
		/// Stores both values without generating any layout. If the panel already has items, it
		/// only points them at the new source.
		/// </summary>
		internal void SetDataBinding(object dataSource, string dataMember)
		{
			if (_dataSource != dataSource || _dataMember != dataMember)
			{
				object oldDataSource = _dataSource;

				_dataSource = dataSource; 
				_dataMember = dataMember;

				if (_parent.Items.Count > 0)
				{
					this.UpdateInnerItemDataSource(oldDataSource);
				}
			}
		}

		/// <summary>
		/// Discards all current items and rebuilds the default layout from scratch. Unlike
		/// ApplyBinding, it ignores the Initializing and design-mode checks.
		/// </summary>
		internal void ResetBinding(object dataSource, string dataMember)
		{
			_dataSource = dataSource;
			_dataMember = dataMember;
			_parent.Items.Clear(true);

			if (_dataSource != null)
			{
				this.CreateDefaultLayout(); 
			}
		}

		/// <summary>
		/// While the panel is initializing, only the values are stored. At run time with items
		/// present, the existing items are retargeted. Otherwise existing bindings are reset, and
		/// if that yields nothing and a source exists, a default layout is generated.
		/// </summary>
		internal void ApplyBinding(object dataSource, string dataMember)
		{
			object oldDataSource = _dataSource;

			_dataSource = dataSource;
			_dataMember = dataMember;

			if (!_parent.Initializing)
			{
				// Captured before any change, so the branch choice reflects the item list as it
				// was on entry.
				bool hasItems = _parent.Items.Count > 0;
				bool inDesignMode = _parent.InDesignMode;

				if (hasItems && !inDesignMode)
				{
					this.UpdateInnerItemDataSource(oldDataSource);
				}
				else
				{
					// In design mode, the generated changes are grouped in one designer
					// transaction named after the panel's site. It is committed on success and
					// cancelled in the finally block if an exception skipped the commit.
					System.ComponentModel.Design.DesignerTransaction trans = null;

					if (inDesignMode && (hasItems || _dataSource != null))
					{
						System.ComponentModel.ISite site = _parent.Site;
						if (site != null)
						{
							System.ComponentModel.Design.IDesignerHost host = (System.ComponentModel.Design.IDesignerHost)site.GetService(typeof(System.ComponentModel.Design.IDesignerHost));
							if (host != null)
							{
								trans = host.CreateTransaction(string.Format(Localization.Strings.Misc.PopulateWithComponents, site.Name));
							}
						}
					}

					try
					{
						bool bindingCreated = false;

						if (hasItems)
						{
							// When this returns true, the existing items are kept and no default
							// layout is added.
							bindingCreated = _parent.ResetDataBindings(true);
						}

						if (!bindingCreated && _dataSource != null)
						{
							this.CreateDefaultLayout();
						}

						if (trans != null)
						{
							trans.Commit();
							// Cleared so the finally block does not cancel a transaction that has
							// already been committed.
							trans = null;
						}
					}
					finally
					{
						if (trans != null)
						{
							trans.Cancel();
						}
					}
				}
			}
		}

		/// <summary>
		/// Acts only when both the old and new sources are non-null and differ. Switching from or
		/// to null leaves the items untouched. Each item receives both the new and the old source.
		/// </summary>
		void UpdateInnerItemDataSource(object oldDataSource)
		{
			if (oldDataSource != _dataSource && oldDataSource != null && _dataSource != null)
			{
				foreach (InputComponent comp in _parent.Items)
				{
					comp.UpdateDataSource(_dataSource, oldDataSource);
				}
			}
		}

		void CreateDefaultLayout()
		{
			// For a non-list source, BindingContext returns a PropertyManager rather than a
			// CurrencyManager, so nothing is generated.
			System.Windows.Forms.CurrencyManager cm = _parent.BindingContext[_dataSource, _dataMember] as System.Windows.Forms.CurrencyManager;
			if (cm != null)
			{
				string listName = null;
				System.ComponentModel.PropertyDescriptorCollection propDescCollection;

				// An ITypedList supplies both the list name and the item properties. Other lists
				// only provide properties through the CurrencyManager.
				System.ComponentModel.ITypedList tlist = cm.List as System.ComponentModel.ITypedList;
				if (tlist != null)
				{
					listName = tlist.GetListName(null);
					propDescCollection = tlist.GetItemProperties(null);
				}
				else
				{
					propDescCollection = cm.GetItemProperties();
				}

				if (string.IsNullOrEmpty(listName))
				{
					// Falls back to the CLR type name; for example, a List<Customer> source gives
					// the header text "List`1".
					listName = _dataSource.GetType().Name;
				}

				// Item additions are bracketed by BeginUpdate/EndUpdate, and EndUpdate runs even
				// if generation throws.
				_parent.BeginUpdate();
				try
				{
					CreateDefaultLayout(listName, propDescCollection);
				}
				finally
				{
					_parent.EndUpdate();
				}


				// Both passes walk the finished item list, so they must run after all items are
				// added.
				this.SetInnerItemTexts();

				this.InternalCalcCaptionWidth();
			}
		}

		/// <summary>
		/// Adds a fixed header, a navigator bound to the same source and member, and a separator,
		/// then one editor per property. Properties typed Char, Byte, SByte, or as any object other
		/// than byte[] or object get no editor.
		/// </summary>
		void CreateDefaultLayout(string name, System.ComponentModel.PropertyDescriptorCollection properties)
		{
			#region Primary group header

			InputGroupHeader gh = new InputGroupHeader();
			gh.Text = name;
			_parent.Items.Add(gh);
			// Naming follows Add; AddNameToInputComponent does nothing while a component has no
			// site.
			AddNameToInputComponent(gh, "hdr", name);

			#endregion Primary group header

			#region Dataset navigator

			InputDataNavigator dbn = new InputDataNavigator();
			dbn.InitializeNewItem(_parent.Items);
			dbn.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
			_parent.Items.Add(dbn);
			AddNameToInputComponent(dbn, "nav", name);
			dbn.SetDataBinding(_dataSource, _dataMember);

			#endregion Dataset navigator

			#region Primary group header-row separator

			InputSeparator s = new InputSeparator();
			s.Width = SEPARATOR_LENGTH;
			s.Height = 11;
			_parent.Items.Add(s);
			AddNameToInputComponent(s, "sep", "Line");

			#endregion Primary group header-row separator

			string fieldName, displayName;

			foreach (System.ComponentModel.PropertyDescriptor pdc in properties)
			{
				fieldName = pdc.Name;
				displayName = FieldNameToDispalyName(fieldName);

				System.Type itemType = pdc.PropertyType;

				#region nullable type
				// Unwraps Nullable<T>, so an int? property gets the same integer box as an int.
				if (itemType.IsGenericType && (itemType.GetGenericTypeDefinition() == typeof(Nullable<>)))
				{
					itemType = Nullable.GetUnderlyingType(itemType);
				}
				#endregion
				
				#region Enum
				if (itemType.IsEnum)
				{
					#region ComboBox

					InputLabel lbl = new InputLabel();
					// For example, the field "OrderDate" produces the label "Order Date:".
					lbl.Text = string.Format("{0}:", displayName);
					_parent.Items.Add(lbl);

					InputComboBox cb = new InputComboBox();
					// The drop-down list offers only the enum value names, and Text is bound, so
					// the value is exchanged as its name string.
					cb.DropDownStyle = InputComboBoxStyle.DropDownList;
					_parent.Items.Add(cb);

					foreach (object obj in Enum.GetValues(itemType))
					{
						InputOption opt = new InputOption();
						opt.Text = obj.ToString();
						cb.Items.Add(opt);
					}

					// Combo, text and numeric boxes use ReadOnly for read-only properties. Check
					// boxes and date pickers are disabled instead, and image boxes are not
					// restricted.
					if (pdc.IsReadOnly)
					{
						cb.ReadOnly = true;
					}

					#region DataBindings

					this.SetupDataBinding(cb, "Text", fieldName);

					#endregion DataBindings

					AddNameToInputComponent(lbl, "lbl", fieldName);
					AddNameToInputComponent(cb, "cmb", fieldName);

					#endregion ComboBox 
				}
				#endregion
				else
				{
					TypeCode typeCode = Type.GetTypeCode(itemType);
					switch (typeCode)
					{
						case TypeCode.String:
							{
								#region TextBox
								
								InputLabel lbl = new InputLabel();
								lbl.Text = string.Format("{0}:", displayName);
								_parent.Items.Add(lbl);

								InputTextBox tb = new InputTextBox();
								tb.Width = LABEL_WIDTH;
								if (pdc.IsReadOnly)
								{
									tb.ReadOnly = true;
								}
								_parent.Items.Add(tb);

								#region DataBindings

								this.SetupDataBinding(tb, "BoundValue", fieldName);

								#endregion DataBindings
								
								AddNameToInputComponent(lbl, "lbl", fieldName);
								AddNameToInputComponent(tb, "txt", fieldName);
								#endregion TextBox 
							} break;
						case TypeCode.Boolean:
							{
								#region CheckBox 

								InputCheckBox chk = new InputCheckBox();
								if (pdc.IsReadOnly)
								{
									chk.Enabled = false;
								}
								chk.Text = displayName;
								_parent.Items.Add(chk);

								#region DataBindings

								this.SetupDataBinding(chk, "BoundValue", fieldName);

								#endregion DataBindings

								AddNameToInputComponent(chk, "chk", fieldName);
								#endregion CheckBox 
							} break;
						case TypeCode.Single:
						case TypeCode.Double:
						case TypeCode.Decimal:
							{
								#region Float NumericBox 

								InputLabel lbl = new InputLabel();
								lbl.Text = string.Format("{0}:", displayName);
								_parent.Items.Add(lbl);

								InputNumericBox nb = new InputNumericBox();
								if (typeCode == TypeCode.Decimal)
								{
									// Decimal shows two decimals with group separators; Single and
									// Double keep the box's default format.
									nb.Format = "N2";
								}
								nb.Width = NUMERICBOX_WIDTH;
								if (pdc.IsReadOnly)
								{
									nb.ReadOnly = true;
								}
								_parent.Items.Add(nb);

								#region DataBindings

								this.SetupDataBinding(nb, "BoundValue", fieldName);

								#endregion DataBindings

								AddNameToInputComponent(lbl, "lbl", fieldName);
								AddNameToInputComponent(nb, "num", fieldName);
								#endregion NumericBox 
							} break;
						case TypeCode.Int16:
						case TypeCode.UInt16:
						case TypeCode.Int32:
						case TypeCode.UInt32:
						case TypeCode.Int64:
						case TypeCode.UInt64:
							{
								#region Integer NumericBox 

								InputLabel lbl = new InputLabel();
								lbl.Text = string.Format("{0}:", displayName);
								_parent.Items.Add(lbl);

								InputNumericBox nb = new InputNumericBox();
								// The format "0" shows no decimals. The range comes from the CLR
								// type; for example, UInt16 allows 0 to 65535.
								nb.Format = "0";
								nb.Width = NUMERICBOX_WIDTH;

								if (pdc.IsReadOnly)
								{
									nb.ReadOnly = true;
								}

								switch (typeCode)
								{
									case TypeCode.Int16:
										{
											nb.Minimum = Convert.ToDecimal(Int16.MinValue);
											nb.Maximum = Convert.ToDecimal(Int16.MaxValue);
										} break;
									case TypeCode.Int32:
										{
											nb.Minimum = Convert.ToDecimal(Int32.MinValue);
											nb.Maximum = Convert.ToDecimal(Int32.MaxValue);
										} break;
									case TypeCode.Int64:
										{
											nb.Minimum = Convert.ToDecimal(Int64.MinValue);
											nb.Maximum = Convert.ToDecimal(Int64.MaxValue);
										} break;
									case TypeCode.UInt16:
										{
											nb.Minimum = Convert.ToDecimal(UInt16.MinValue);
											nb.Maximum = Convert.ToDecimal(UInt16.MaxValue);
										} break;
									case TypeCode.UInt32:
										{
											nb.Minimum = Convert.ToDecimal(UInt32.MinValue);
											nb.Maximum = Convert.ToDecimal(UInt32.MaxValue);
										} break;
									case TypeCode.UInt64:
										{
											nb.Minimum = Convert.ToDecimal(UInt64.MinValue);
											nb.Maximum = Convert.ToDecimal(UInt64.MaxValue);
										} break;
								}
								_parent.Items.Add(nb);

								#region DataBindings

								this.SetupDataBinding(nb, "BoundValue", fieldName);

								#endregion DataBindings

								AddNameToInputComponent(lbl, "lbl", fieldName);
								AddNameToInputComponent(nb, "num", fieldName);
								#endregion NumericBox 
							} break;
						case TypeCode.DateTime:
							{
								#region DatePicker

								InputLabel lbl = new InputLabel();
								lbl.Text = string.Format("{0}:", displayName);
								_parent.Items.Add(lbl);

								InputDatePicker dtp = new InputDatePicker();
								dtp.Width = NUMERICBOX_WIDTH;
								if (pdc.IsReadOnly)
								{
									dtp.Enabled = false;
								}
								_parent.Items.Add(dtp);

								#region DataBindings

								this.SetupDataBinding(dtp, "BoundValue", fieldName);

								#endregion DataBindings

								AddNameToInputComponent(lbl, "lbl", fieldName);
								AddNameToInputComponent(dtp, "dtp", fieldName);
								#endregion DatePicker 
							} break;
						case TypeCode.Object:
							{
								// Only byte[] and plain object properties get an image box; every
								// other Object-coded type is skipped.
								if (itemType == typeof(byte[]) || itemType == typeof(object))
								{
									#region Object(byte[]) ImageBox 
									InputLabel lbl = new InputLabel();
									lbl.Text = string.Format("{0}:", displayName);
									_parent.Items.Add(lbl);

									InputImage pb = new InputImage();
									pb.Width = MIN_PICTUREBOX_SIZE;
									pb.Height = MIN_PICTUREBOX_SIZE;
									_parent.Items.Add(pb);

									#region DataBindings

									this.SetupDataBinding(pb, "BoundValue", fieldName);

									#endregion DataBindings

									AddNameToInputComponent(lbl, "lbl", fieldName);
									AddNameToInputComponent(pb, "img", fieldName);
									#endregion ImageBox 
								}
							} break;
					}
				}
			}
		}

		/// <summary>
		/// The field is qualified by the panel's DataMember; for example, "Orders" and "Total"
		/// become "Orders.Total". The binding is made against _parent.DataSource with formatting
		/// enabled.
		/// </summary>
		void SetupDataBinding(InputComponent comp, string propertyName, string dataMember)
		{
			string qualifiedMemeber = _parent.DataMember;

			if (!string.IsNullOrEmpty(qualifiedMemeber))
			{
				dataMember = qualifiedMemeber + "." + dataMember;
			}

			comp.DataBindings.Add(new System.Windows.Forms.Binding(propertyName, _parent.DataSource, dataMember, true));
		}

		/// <summary>
		/// Inserts a space at each lower-to-upper boundary and turns underscores into spaces. For
		/// example, "unitPrice_ID" becomes "unit Price_ID" and then "unit Price ID". The loop stops
		/// before the last character, so a trailing underscore stays, as in "id_".
		/// </summary>
		static string FieldNameToDispalyName(string name)
		{
			for (int i = 0; i < name.Length - 1; i++)
			{
				if (char.IsLower(name[i]) && char.IsUpper(name[i + 1]))
				{
					name = string.Format("{0} {1}", name.Substring(0, i + 1), name.Substring(i + 1));
				}
				else if (name[i] == '_')
				{
					name = string.Format("{0} {1}", name.Substring(0, i), name.Substring(i + 1));
				}
			}

			return name;
		}

		/// <summary>
		/// Spaces become underscores and the prefix is prepended; for example, "lbl" and
		/// "OrderDate" give "lblOrderDate". If that name is taken in the site's container, 1, 2 and
		/// so on are appended until a free name such as "lblOrderDate1" is found.
		/// </summary>
		void AddNameToInputComponent(InputComponent comp, string namePrefix, string dataMember)
		{
			System.ComponentModel.ISite site = comp.Site;
			if (site != null)
			{
				dataMember = dataMember.Replace(' ', '_');
				string name = namePrefix + dataMember;

				if (site.Container.Components[name] == null)
				{
					site.Name = name;
					return;
				}

				int index = 1;
				while (true)
				{
					name = string.Format("{0}{1}{2}", namePrefix, dataMember, index);

					if (site.Container.Components[name] == null)
					{
						site.Name = name;
						return;
					}
					index++;
				}
			}
		}

		#region Original Text + Accelerator

		/// <summary>
		/// Starts from the accelerators already used on the form. Each chosen character is
		/// registered in the table, so later items get different keys. HTML labels are flagged to
		/// AddAccelerator as unicoded.
		/// </summary>
		void SetInnerItemTexts()
		{
			InputUtil.AcceleratorTable table = InputUtil.GetFormAccelerators(_parent, false);

			foreach (InputComponent comp in _parent.Items)
			{
				IAccelerable ib = comp as IAccelerable;
				if (ib != null)
				{
					bool isUnicoded = comp is InputHtmlLabel;
					comp.Text = InputUtil.AddAccelerator(comp.Text, isUnicoded, table);

					char ac = InputUtil.GetAccelerator(comp.Text);
					if (ac != '\0')
					{
						table[ac] = comp;
					}
				}
			}
		}

		/// <summary>
		/// Every label is set to the widest label's minimum width plus 5, so the editors line up;
		/// for example, labels needing 60 and 84 both become 89. The -1 start means no labels were
		/// found, and nothing is resized.
		/// </summary>
		void InternalCalcCaptionWidth()
		{
			int contentWidth = -1;

			#region Get max width
			foreach (InputComponent comp in _parent.Items)
			{
				InputLabel lb = comp as InputLabel;
				if (lb != null)
				{
					lb.XInputElement.UpdateMetrics();
					contentWidth = Math.Max(contentWidth, lb.XInputElement.CalcMinWidth() + 5);
				}
			}
			#endregion Get max width

			#region Set max width

			if (contentWidth > -1)
			{
				foreach (InputComponent comp in _parent.Items)
				{
					InputLabel lb = comp as InputLabel;
					if (lb != null)
					{
						lb.Width = contentWidth;
						lb.XInputElement.ResetElementHeight(true, false);
					}
				}
			}
			#endregion Set max width
		}

		#endregion
		#endregion Methods
	}
	#endregion Internals
}
