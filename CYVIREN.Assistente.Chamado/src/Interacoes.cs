/*
 * Holds one interaction on a ticket, its text, technician and time, and renders it as HTML table
 * rows in Word-style markup for use in a message body: CabecalhoFormatado gives the author line
 * and InteracaoFormatada the body text. Both rows put pId into the mso-yfti-irow style and
 * HTML-encode the free text before inserting it, so markup typed by a user appears as literal
 * characters.
 */
using System;
using System.Net;

namespace CYVIREN.Assistente.Chamado
{
    public class Interacoes
    {
        private string aInteracao;
        private string aTecnico;
        private DateTime aData;
        private int aId;

        /// <summary>
        /// Parameter names match the fields, so values are assigned through the properties to reach
        /// the fields; pId is left at 0 until set.
        /// </summary>
        public Interacoes(string aInteracao, string aTecnico, DateTime aData)
        {
            pInteracao = aInteracao;
            pTecnico = aTecnico;
            pData = aData;
        }

        public string pInteracao
        {
            get
            {
                return aInteracao;
            }
            set
            {
                aInteracao = value;
            }
        }

        public string pTecnico
        {
            get
            {
                return aTecnico;
            }
            set
            {
                aTecnico = value;
            }
        }

        public DateTime pData
        {
            get
            {
                return aData;
            }
            set
            {
                aData = value;
            }
        }

        public int pId
        {
            get { return aId; }
            set { aId = value; }
        }

        /// <summary>
        /// Body row: an empty spacer paragraph, the encoded text, and another spacer, all in one
        /// cell spanning three columns.
        /// </summary>
        public string InteracaoFormatada
        {
            get
            {
                return "<tr style='mso-yfti-irow:" + pId + "'>"
                            + "<td width=775 colspan=3 valign=top style='width:581.6pt;padding:0cm 5.4pt 0cm 5.4pt'>"
                            + "<p class=MsoNormal>"
                            + "<span style='font-size:10.0pt;font-family:\"Segoe UI\",\"sans-serif\"'>"
                            + "<o:p>&nbsp;</o:p>"
                            + "</span>"
                            + "</p>"
                            + "<p class=MsoNormal>"
                            + "<span style='font-size:10.0pt;font-family:\"Segoe UI\",\"sans-serif\"'>"
                            + WebUtility.HtmlEncode(pInteracao) +
                            "<o:p></o:p>"
                            + "</span>"
                            + "</p>"
                            + "<p class=MsoNormal>"
                            + "<span style='font-family:\"Segoe UI\",\"sans-serif\"'>"
                            + "<o:p>&nbsp;</o:p>"
                            + "</span>"
                            + "</p>"
                            + "</td>"
                            + "</tr>";
            }
        }
        /// <summary>
        /// Header row: "+" and the encoded technician name, then " escreveu em:" with the date and
        /// time in the current culture's short formats, e.g. a technician "Ana" gives "+Ana
        /// escreveu em: &lt;date&gt; às &lt;time&gt;".
        /// </summary>
        public string CabecalhoFormatado
        {
            get
            {
                // The date is not encoded; only the technician name comes from free input, and pId
                // is numeric, so those are the only values placed inside the style attribute and
                // text.
                return "<tr style='mso-yfti-irow:" + pId + "'>"
                            + "<td width=775 colspan=3 valign=top style='width:581.6pt;padding:0cm 5.4pt 0cm 5.4pt'>"
                            + "<p class=MsoNormal>"
                            + "<strong>"
                            + "<span style='font-size:13.5pt;font-family:\"Segoe UI\",\"sans-serif\";color:#0D0D0D;font-weight:normal'>"
                            + "+" + WebUtility.HtmlEncode(pTecnico)
                            + "</span>"
                            + "</strong>"
                            + "<strong>"
                            + "<span style='font-size:13.5pt;font-family:\"Segoe UI\",\"sans-serif\";color:#0D0D0D'> "
                            + "</span>"
                            + "</strong>"
                            + "<span style='font-size:13.5pt;font-family:\"Segoe UI\",\"sans-serif\"'>"
                            + " escreveu em: " + pData.ToShortDateString() + " às " + pData.ToShortTimeString()
                            + "</span>"
                            + "<span style='font-size:10.0pt;font-family:\"Segoe UI\",\"sans-serif\"'>"
                            + "<o:p></o:p>"
                            + "</span>"
                            + "</p>"
                            + "</td>"
                            + "</tr>";
            }
        }
    }
}
