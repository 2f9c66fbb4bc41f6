/*
 * Callback signature that receives a list of SendItem values.
 */
using galtaVia.Models;
using System.Collections.Generic;

namespace galtaVia.Features.PredictDisease
{
    public delegate void SendEventHandler(List<SendItem> sendItems);
}
