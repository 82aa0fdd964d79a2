/*
 * Builds, on demand, the display items for a slice of node records: each record has a few fields
 * normalized, up to three DXF section profiles loaded from a base folder, merged into one entity
 * list and drawn into a gDocument. FetchCount gives the size fixed at construction and FetchRange
 * walks the requested slice, so a virtualizing caller can ask for the total and then only the rows
 * it shows. Each DataElementToView also carries the record's index, selection and removal flags,
 * file names, view codes, element-type descriptions and whether any profile file was absent on
 * disk.
 */
using System.Collections.Generic;
using Geometry.gmDocument;
using System;
using System.IO;
using BrareRel;
using NorreRex.BO.FppNodViewer;
using Guid = System.Guid;
using NorreRex.ViewModel.FppNodViewer;
using FppTranslator;
using FppFileManagerNod;

namespace DataVirtualization
{
	/// <summary>
	/// Keeps the record list by reference and reads it again on each FetchRange call, so nothing is
	/// cached between calls.
	/// </summary>
	public class NodProvider : IItemsProvider<DataElementToView>
	{
		/// <summary>
		/// Taken from the list size once and never updated, so FetchCount ignores later changes to
		/// the list, while FetchRange bounds its loop by the list's current count.
		/// </summary>
		readonly int _count;
		readonly List<NODES_index_record_extended> _NodDataList;
		/// <summary>
		/// Prefix joined directly to each section file name with no separator added, so it must
		/// already end with whatever separator the paths need.
		/// </summary>
		readonly string _dxfpath;

		/// <summary>
		/// A null NodDataList throws here when .Count is read.
		/// </summary>
		public NodProvider(List<NODES_index_record_extended> NodDataList, string dxfpath)
		{
			_count = NodDataList.Count;
			_NodDataList = NodDataList;
			_dxfpath = dxfpath;
		}

		public int FetchCount()
		{
			return _count;
		}

		/// <summary>
		/// Returns fewer than count items when the slice runs past the end. With 12 records,
		/// startIndex 10 and count 5 give items for indexes 10 and 11 only, and a start at or past
		/// the end gives an empty list. Every call re-reads the DXF files and redraws.
		/// </summary>
		public IList<DataElementToView> FetchRange(int startIndex, int count)
		{
			List<DataElementToView> dataElements = new List<DataElementToView>();
			for (int i = startIndex; i < startIndex + count && i < _NodDataList.Count; i++)
			{
				// Becomes true if any section file used by this record is not found on disk under
				// _dxfpath; the profile read is still attempted first.
				bool missingDxf=false;

				NODES_index_record_extended rec = _NodDataList[i];
				// These prefixed names are passed to every list operation below to tell the three
				// sections apart inside the shared entity list.
				string section1name = "SECTION1:" + rec.m_NODES_index_record.Section1FileName;
				string section2name = "SECTION2:" + rec.m_NODES_index_record.Section2FileName;
				string section3name = "SECTION3:" + rec.m_NODES_index_record.Section3FileName;

				//CREARE LE PARTI 3D
				//ANGOLO
				if (MathUtility.LT(rec.m_NODES_index_record.Angle, -360.0, 0.01) ||
					MathUtility.GT(rec.m_NODES_index_record.Angle, 360.0, 0.01))
				  { 					  
					  // An angle outside -360 to 360, using the 0.01 tolerance given to the
					  // comparisons, is reset to zero: 720 becomes 0 while -90 is kept.
					  rec.m_NODES_index_record.Angle = 0;
				  }
				//DXF3
				if(rec.m_NODES_index_record.Section3FileName=="\0" || rec.m_NODES_index_record.Section3FileName==" " ||  rec.m_NODES_index_record.Section3FileName=="")
				{
					// With no third section, its position, view and roto-translation fields are
					// zeroed so that no leftover values describe a section that is not drawn.
					rec.m_NODES_index_record.CentralProfilePos = 0;
					rec.m_NODES_index_record.Section3View = 0;
					rec.m_NODES_index_record.Section3RotoTras.DH = 0;
					rec.m_NODES_index_record.Section3RotoTras.DI = 0;
					rec.m_NODES_index_record.Section3RotoTras.HMirror = 0;
					rec.m_NODES_index_record.Section3RotoTras.IMirror = 0;
					rec.m_NODES_index_record.Section3RotoTras.Rot90 = 0;

				}
				//SIDE / GAP
				if (rec.m_NODES_index_record.S1_Side != Side_type_tag.STYP_RIGHT
					&& 	rec.m_NODES_index_record.S1_Side != Side_type_tag.STYP_LEFT)
				{
					// Any side other than right or left becomes no-side and clears the single
					// shared Gap. This runs for each side separately, so S1 on the right with an
					// invalid S2 still loses its gap.
					rec.m_NODES_index_record.S1_Side = Side_type_tag.STYP_NO_SIDE;
					rec.m_NODES_index_record.Gap = 0;
				}
				if (rec.m_NODES_index_record.S2_Side != Side_type_tag.STYP_RIGHT
					&& 	rec.m_NODES_index_record.S2_Side != Side_type_tag.STYP_LEFT)
				{
					rec.m_NODES_index_record.S2_Side = Side_type_tag.STYP_NO_SIDE;
					rec.m_NODES_index_record.Gap = 0;
				}

				//SECTION1
				TentitiesList eleList_1 = new TentitiesList();

				//read dxf profile
				DxfDocument dxfProfile1 = new DxfDocument();	
				// Section one is not moved to origin, unlike sections two and three; it is
				// oriented and moved by its own roto-translation below and is the reference the
				// other sections are located against.
				dxfProfile1.ReadDXFProfile(_dxfpath + rec.m_NODES_index_record.Section1FileName, false, "", "", false, false, false, false);
				if(!File.Exists(_dxfpath + rec.m_NODES_index_record.Section1FileName))
				{
					missingDxf=true;
				}
				dxfProfile1.EL.AppendTo(ref eleList_1, section1name);

				ROTOTRAS rotoTrasBO_1 = new ROTOTRAS();
				rotoTrasBO_1.DH = rec.m_NODES_index_record.Section1RotoTras.DH;
				rotoTrasBO_1.DI = rec.m_NODES_index_record.Section1RotoTras.DI;
				rotoTrasBO_1.HMirror = rec.m_NODES_index_record.Section1RotoTras.HMirror;
				rotoTrasBO_1.IMirror = rec.m_NODES_index_record.Section1RotoTras.IMirror;
				rotoTrasBO_1.Rot90 = rec.m_NODES_index_record.Section1RotoTras.Rot90;
				eleList_1.AddLocalCoordinateSystem(section1name);
				eleList_1.OrientAndMove(rotoTrasBO_1, section1name);

				eleList_1.GetLimits(section1name, false);	
	
				//SECTION2
				TentitiesList eleList_2 = new TentitiesList();
				//read dxf profile
				DxfDocument dxfProfile2 = new DxfDocument();
				dxfProfile2.ReadDXFProfile(_dxfpath + rec.m_NODES_index_record.Section2FileName, false, "", "", false, false, false, false);
				if(!File.Exists(_dxfpath + rec.m_NODES_index_record.Section2FileName))
				{
					missingDxf=true;
				}
				//move profile to origin
				dxfProfile2.EL.MoveToOrigin(true, 0);
				dxfProfile2.EL.AppendTo(ref eleList_2, section2name);

				ROTOTRAS rotoTrasBO_2 = new ROTOTRAS();
				rotoTrasBO_2.DH = rec.m_NODES_index_record.Section2RotoTras.DH;
				rotoTrasBO_2.DI = rec.m_NODES_index_record.Section2RotoTras.DI;
				rotoTrasBO_2.HMirror = rec.m_NODES_index_record.Section2RotoTras.HMirror;
				rotoTrasBO_2.IMirror = rec.m_NODES_index_record.Section2RotoTras.IMirror;
				rotoTrasBO_2.Rot90 = rec.m_NODES_index_record.Section2RotoTras.Rot90;
				eleList_2.AddLocalCoordinateSystem(section2name);
				// Section two's entities are merged into the first list before its limits are
				// taken; its roto-translation is not applied here but handed to Locate at the end.
				eleList_2.AppendTo(ref eleList_1);
				eleList_2.GetLimits(section2name, false);
				//SECTION3
				ROTOTRAS rotoTrasBO_3 = new ROTOTRAS();
				// The third section is read and placed whenever its file name is not "\0", " " or "".
				if (rec.m_NODES_index_record.Section3FileName != "\0" && rec.m_NODES_index_record.Section3FileName != " " && rec.m_NODES_index_record.Section3FileName != "")
				{
					
					//read dxf profile
					DxfDocument dxfProfile3 = new DxfDocument();
					// Section three is read only when a name is present; otherwise rotoTrasBO_3
					// stays a default ROTOTRAS that is never used.
					dxfProfile3.ReadDXFProfile(_dxfpath + rec.m_NODES_index_record.Section3FileName, false, "", "", false, false, false, false);
				if(!File.Exists(_dxfpath + rec.m_NODES_index_record.Section3FileName))
				{
					missingDxf=true;
				}
					rotoTrasBO_3.DH = rec.m_NODES_index_record.Section3RotoTras.DH;
					rotoTrasBO_3.DI = rec.m_NODES_index_record.Section3RotoTras.DI;
					rotoTrasBO_3.HMirror = rec.m_NODES_index_record.Section3RotoTras.HMirror;
					rotoTrasBO_3.IMirror = rec.m_NODES_index_record.Section3RotoTras.IMirror;
					rotoTrasBO_3.Rot90 = rec.m_NODES_index_record.Section3RotoTras.Rot90;

					TentitiesList eleList_3 = new TentitiesList();

					//move profile to origin
					dxfProfile3.EL.MoveToOrigin(true, 0);
					dxfProfile3.EL.AppendTo(ref eleList_3, section3name);
					eleList_3.AddLocalCoordinateSystem(section3name);
					eleList_3.AppendTo(ref eleList_1);

					// Section three is located against section one before section two is, and both
					// placements take section one's roto-translation as the reference.
					eleList_1.Locate(section1name, section3name, rotoTrasBO_1, rotoTrasBO_3);
				}
				// Runs for every record, so section two is always positioned relative to section
				// one whether or not a third section exists.
				eleList_1.Locate(section1name, section2name, rotoTrasBO_1, rotoTrasBO_2);

				gDocument elementGfx = new gDocument();
				// Draws the merged list, holding section one and the located sections, at scale
				// 1.0 into a new gDocument that becomes the item's graphic.
				eleList_1.DrawWpf(ref elementGfx, 1.0, false);

				DataElementToView dataElement = new DataElementToView();
				dataElement.gDocumentElement = elementGfx;
				// The record's own index, so the displayed item can be mapped back to its source
				// record.
				dataElement.gDocumentOriginalIndex = rec.m_elementIndex;
				dataElement.missingDxf = missingDxf;
				dataElement.gDocumentSelected = rec.m_selected;
				dataElement.gDocumentToRemove = rec.m_toRemove;
				dataElement.Dxf1Type = GetDescrByElementType(rec.m_NODES_index_record.ElementType1);
				dataElement.gDocumentDxf1 = rec.m_NODES_index_record.Section1FileName; ;
				dataElement.Dxf2Type = GetDescrByElementType(rec.m_NODES_index_record.ElementType2);
				dataElement.gDocumentDxf2 = rec.m_NODES_index_record.Section2FileName; ;

				if (rec.m_NODES_index_record.Section3FileName != "\0" && rec.m_NODES_index_record.Section3FileName != " " && rec.m_NODES_index_record.Section3FileName != "")
				{
					// A present third section is always described as CM_RIPORTO rather than by a
					// type read from the record; without one, Dxf3Type stays null.
					dataElement.Dxf3Type = GetDescrByElementType((int) ELEM_type_tag.CM_RIPORTO);
				}
				dataElement.gDocumentDxf3 = rec.m_NODES_index_record.Section3FileName;
				dataElement.nodeType = rec.m_NODES_index_record.NodeType;
				if (rec.m_NODES_index_record.NumBinary != 0)
				{
					// Filled only for a nonzero rail number: 2 gives the translated BINARIO text
					// followed by " 2". Otherwise Rail stays null.
					dataElement.Rail = FppTranslatorMsg.GetValue("BINARIO") + " " + rec.m_NODES_index_record.NumBinary;
				}
				dataElement.dxf1View = rec.m_NODES_index_record.Section1View;
				dataElement.dxf2View = rec.m_NODES_index_record.Section2View; 
				if (rec.m_NODES_index_record.Section3FileName != "\0" && rec.m_NODES_index_record.Section3FileName != " " && rec.m_NODES_index_record.Section3FileName != "")
				{
					dataElement.dxf3View = rec.m_NODES_index_record.Section3View;
				}
				else
				{
					// -1 marks a missing third section, because a real view code may be 0, which
					// is also the value the earlier reset writes.
					dataElement.dxf3View = -1;
				}

				dataElements.Add(dataElement);
			}
			return dataElements;
		}
		/// <summary>
		/// Maps an element type code to display text. Most codes go through the translator, several
		/// return their enum name as written, and any code with no case returns an empty string.
		/// CM_ANTA_SCORREVOLE and CM_ANTA_PER_BILICO_K reuse the keys of CM_ANTA_SCORR_SORMONTO and
		/// CM_ANTA_PER_BILICO, so they show the same text. The case labels must remain distinct
		/// values or the switch will not compile.
		/// </summary>
		public string GetDescrByElementType(int ElementType)
		{
			switch (ElementType)
			{

				case (int)ELEM_type_tag.NOT_ASSIGNED: return "NOT_ASSIGNED";
				case (int)ELEM_type_tag.CM_FITTIZIO: return "CM_FITTIZIO";
				case (int)ELEM_type_tag.CM_FITTIZIOVERTICALE: return "CM_FITTIZIOVERTICALE";
				case (int)ELEM_type_tag.CM_FITTIZIOORIZZONTALE: return "CM_FITTIZIOORIZZONTALE";
				case (int)ELEM_type_tag.CM_FITTIZIOACROCE: return "CM_FITTIZIOACROCE";
				case (int)ELEM_type_tag.CM_ARIA: return "CM_ARIA";
				case (int)ELEM_type_tag.CM_TELAIO: return FppTranslatorMsg.GetValue("TELAIO_2");
				case (int)ELEM_type_tag.CM_MONTANTE: return FppTranslatorMsg.GetValue("MONTANTE_2");
				case (int)ELEM_type_tag.CM_TRAVERSO: return FppTranslatorMsg.GetValue("TRAVERSO_2");
				case (int)ELEM_type_tag.CM_CAMBIO_BATTUTA: return FppTranslatorMsg.GetValue("CAMBIO_BATTUTA_2");
				case (int)ELEM_type_tag.CM_APRIBILE: return FppTranslatorMsg.GetValue("APRIBILE");
				case (int)ELEM_type_tag.CM_APRIBILE_SCORREVOLE: return FppTranslatorMsg.GetValue("APRIBILE_SCORREVOLE");
				case (int)ELEM_type_tag.CM_FISSO_SCORREVOLE: return FppTranslatorMsg.GetValue("FISSO_SCORREVOLE");
				case (int)ELEM_type_tag.CM_FASCIA: return FppTranslatorMsg.GetValue("FASCIA");
				case (int)ELEM_type_tag.CM_ZOCCOLO: return FppTranslatorMsg.GetValue("ZOCCOLO_2");
				case (int)ELEM_type_tag.CM_SOGLIA: return FppTranslatorMsg.GetValue("SOGLIA_2");
				case (int)ELEM_type_tag.CM_RIPORTO: return FppTranslatorMsg.GetValue("RIPORTO_2");
				case (int)ELEM_type_tag.CM_RIPORTO_VERTICALE: return FppTranslatorMsg.GetValue("RIPORTO_VERTICALE");
				case (int)ELEM_type_tag.CM_RIPORTO_ORIZZONTALE: return FppTranslatorMsg.GetValue("RIPORTO_ORIZZONTALE");
				case (int)ELEM_type_tag.CM_JOLLY: return FppTranslatorMsg.GetValue("JOLLY");
				case (int)ELEM_type_tag.CM_FERMAVETRO: return FppTranslatorMsg.GetValue("FERMAVETRO");
				case (int)ELEM_type_tag.CM_COMPENSATORE: return FppTranslatorMsg.GetValue("COMPENSATORE");
				case (int)ELEM_type_tag.CM_OVALINE: return FppTranslatorMsg.GetValue("OVALINE");
				case (int)ELEM_type_tag.CM_ANTA_SCORR_SORMONTO: return FppTranslatorMsg.GetValue("ANTA_SCORR_SORMONTO");
				case (int)ELEM_type_tag.CM_BILICO_ORIZZONTALE: return FppTranslatorMsg.GetValue("BILICO_ORIZZONTALE");
				case (int)ELEM_type_tag.CM_VBILICO: return FppTranslatorMsg.GetValue("CM_VBILICO");
				case (int)ELEM_type_tag.CM_ANTA_PER_BILICO: return FppTranslatorMsg.GetValue("ANTA_PER_BILICO");
				case (int)ELEM_type_tag.CM_BILICO_SU_TELAIO: return FppTranslatorMsg.GetValue("BILICO_SU_TELAIO");
				case (int)ELEM_type_tag.CM_SOTTO_ZOCCOLO: return FppTranslatorMsg.GetValue("SOTTO_ZOCCOLO_2");
				case (int)ELEM_type_tag.CM_FERMAPANNELLO: return FppTranslatorMsg.GetValue("FERMAPANNELLO");
				case (int)ELEM_type_tag.CM_RINGHIERE: return FppTranslatorMsg.GetValue("Ringhiere");
				case (int)ELEM_type_tag.CM_CASSONETTO: return FppTranslatorMsg.GetValue("CASSONETTO_2");
				case (int)ELEM_type_tag.CM_OVALINA_O_DOGA: return FppTranslatorMsg.GetValue("OVALINA_O_DOGA");
				case (int)ELEM_type_tag.CM_OVALINA_O_DOGA_T: return FppTranslatorMsg.GetValue("OVALINA_O_DOGA_TERMINALE");
				case (int)ELEM_type_tag.CM_MONTANTE_FEST: return FppTranslatorMsg.GetValue("MONT_FACCIATA_EST");
				case (int)ELEM_type_tag.CM_MONTANTE_FINT: return FppTranslatorMsg.GetValue("MONT_FACCIATA_INT");
				case (int)ELEM_type_tag.CM_TRAVERSO_FEST: return FppTranslatorMsg.GetValue("TRAV_FACCIATA_EST");
				case (int)ELEM_type_tag.CM_TRAVERSO_FINT: return FppTranslatorMsg.GetValue("TRAV_FACCIATA_INT");
				case (int)ELEM_type_tag.CM_DISTANZIALE: return FppTranslatorMsg.GetValue("DISTANZIALE");
				case (int)ELEM_type_tag.CM_PRESSORE: return FppTranslatorMsg.GetValue("PRESSORE");
				case (int)ELEM_type_tag.CM_CARTELLINA: return FppTranslatorMsg.GetValue("CARTELLINA");
				case (int)ELEM_type_tag.CM_PORTA: return FppTranslatorMsg.GetValue("PORTA");
				case (int)ELEM_type_tag.CM_FINESTRA: return FppTranslatorMsg.GetValue("FINESTRA");
				case (int)ELEM_type_tag.CM_ANTA_SCORR_COMPLANARE: return FppTranslatorMsg.GetValue("ANTA_SCORR_COMPLANARE");
				case (int)ELEM_type_tag.CM_ANTA_SCORREVOLE: return FppTranslatorMsg.GetValue("ANTA_SCORR_SORMONTO");
				case (int)ELEM_type_tag.CM_FITTIZIOMODELLO: return FppTranslatorMsg.GetValue("CM_FITTIZIOMODELLO");
				case (int)ELEM_type_tag.CM_RINFORZO: return FppTranslatorMsg.GetValue("RINFORZO");
				case (int)ELEM_type_tag.CM_PFPI_IMBOTTE: return FppTranslatorMsg.GetValue("PORTAFINESTRA_PORTAINTERNA_IMBOTTE");
				case (int)ELEM_type_tag.CM_TELAIO_IMBOTTE: return FppTranslatorMsg.GetValue("TELAIO_IMBOTTE");
				case (int)ELEM_type_tag.CM_INGLESINA: return "CM_INGLESINA";
				case (int)ELEM_type_tag.CM_ANTA_ANTIPANICO: return FppTranslatorMsg.GetValue("ANTA_ANTIPANICO");
				case (int)ELEM_type_tag.CM_PANNELLO: return FppTranslatorMsg.GetValue("PANNELLO_2");
				case (int)ELEM_type_tag.CM_VETRO: return FppTranslatorMsg.GetValue("VETRO_2");
				case (int)ELEM_type_tag.CM_COMPONENTE: return FppTranslatorMsg.GetValue("COMPONENTE");
				case (int)ELEM_type_tag.CM_DOGHE: return FppTranslatorMsg.GetValue("DOGHE");
				case (int)ELEM_type_tag.CM_ANTA_PER_BILICO_K: return FppTranslatorMsg.GetValue("ANTA_PER_BILICO");
				case (int)ELEM_type_tag.CM_AGGIUNTIVO_MONTANTE: return FppTranslatorMsg.GetValue("AGGIUNTIVO_MONTANTE");

				case (int)ELEM_type_tag.CM_MACROTELAIO: return "CM_MACROTELAIO";
				case (int)ELEM_type_tag.CM_MULTIBATTENTE: return "CM_MULTIBATTENTE";
				case (int)ELEM_type_tag.CM_MULTISCORREVOLE: return "CM_MULTISCORREVOLE";
				case (int)ELEM_type_tag.CM_MULTIBATTENTE_LIBRO: return "CM_MULTIBATTENTE_LIBRO";
				case (int)ELEM_type_tag.CM_MACRO_OVALINE_DOGHE: return "CM_MACRO_OVALINE_DOGHE";
				case (int)ELEM_type_tag.CM_MACRO_NEW_OVALINE_DOGHE: return "CM_MACRO_NEW_OVALINE_DOGHE";
				case (int)ELEM_type_tag.CM_MACRO_RIEMPIMENTI: return "CM_MACRO_RIEMPIMENTI";
				case (int)ELEM_type_tag.CM_PANETABLEMANAGER: return "CM_PANETABLEMANAGER";
				case (int)ELEM_type_tag.CM_PRCINSERTDEALER: return "CM_PRCINSERTDEALER";
				case (int)ELEM_type_tag.CM_MACRO_MONTANTE: return "CM_MACRO_MONTANTE";
				case (int)ELEM_type_tag.CM_MACRO_TRAVERSO: return "CM_MACRO_TRAVERSO";
				case (int)ELEM_type_tag.CM_MACRO_FITTIZIOVERTICALE: return "CM_MACRO_FITTIZIOVERTICALE";
				case (int)ELEM_type_tag.CM_MACRO_FITTIZIOORIZZONTALE: return "CM_MACRO_FITTIZIOORIZZONTALE";

				case (int)ELEM_type_tag.CM_MACRO_FASCIA: return "CM_MACRO_FASCIA";
				case (int)ELEM_type_tag.CM_MURO: return "CM_MURO";

				case (int)ELEM_type_tag.CM_MACRO_TRAVERSO_FACCIATA: return "CM_MACRO_TRAVERSO_FACCIATA";
				case (int)ELEM_type_tag.CM_SOGLIA_FACCIATA: return "CM_SOGLIA_FACCIATA";
				case (int)ELEM_type_tag.CM_COMPENSATORE_SUP_FACCIATA: return "CM_COMPENSATORE_SUP_FACCIATA";
				case (int)ELEM_type_tag.CM_COMPENSATORE_LAT_FACCIATA: return "CM_COMPENSATORE_LAT_FACCIATA";
				
				case (int)ELEM_type_tag.CM_MACRO_VANI: return "CM_MACRO_VANI";
				case (int)ELEM_type_tag.CM_MACRO_FACADE: return "CM_MACRO_FACADE";
				case (int)ELEM_type_tag.CM_MACROTELAIO_FACCIATA: return "CM_MACROTELAIO_FACCIATA";
				case (int)ELEM_type_tag.CM_TELAIO_FACCIATA: return "CM_TELAIO_FACCIATA";
				case (int)ELEM_type_tag.CM_PORTA_COMPENSATORE: return "CM_PORTA_COMPENSATORE";
				case (int)ELEM_type_tag.CM_GUIDA_TAPP: return "CM_GUIDA_TAPP";
				case (int)ELEM_type_tag.CM_COPRIFILO: return "CM_COPRIFILO";
				case (int)ELEM_type_tag.CM_COMPENSATORE_TELAIO: return "CM_COMPENSATORE_TELAIO";
			}
			// Reached for any code with no case, such as a value that is not an ELEM_type_tag
			// member.
			return "";
		}

	}
}
