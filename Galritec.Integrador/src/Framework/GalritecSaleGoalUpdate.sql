-- Copies the store, salesman and daily sale goals into the Galritec*SaleGoalControl tables; new or changed rows get ChangedDate = @Baseline.
CREATE PROCEDURE dbo.GalritecSaleGoalUpdate
    @Baseline datetime
AS
BEGIN
    SET NOCOUNT ON

    UPDATE C
       SET C.SaleDate = M.DATA_VENDA,
           C.GoalQuantity = M.PREVISAO_QTDE,
           C.GoalValue = M.PREVISAO_VALOR,
           C.ChangedDate = @Baseline
      FROM GalritecMonthlySaleGoalControl C
     INNER JOIN LOJAS_PREVISAO_VENDAS_MENSAL M ON M.FILIAL = C.StoreName AND M.DATA_VENDA_MENSAL = C.MonthDate
     WHERE C.SaleDate <> M.DATA_VENDA
        OR ISNULL(C.GoalQuantity, -1) <> ISNULL(M.PREVISAO_QTDE, -1)
        OR ISNULL(C.GoalValue, -1) <> ISNULL(M.PREVISAO_VALOR, -1)

    INSERT INTO GalritecMonthlySaleGoalControl (StoreName, SaleDate, MonthDate, GoalQuantity, GoalValue, ChangedDate)
    SELECT M.FILIAL, M.DATA_VENDA, M.DATA_VENDA_MENSAL, M.PREVISAO_QTDE, M.PREVISAO_VALOR, @Baseline
      FROM LOJAS_PREVISAO_VENDAS_MENSAL M
     WHERE NOT EXISTS (SELECT 1 FROM GalritecMonthlySaleGoalControl C WHERE C.StoreName = M.FILIAL AND C.MonthDate = M.DATA_VENDA_MENSAL)

    UPDATE C
       SET C.SaleDate = V.DATA_VENDA,
           C.SalesmanName = V.NOME_VENDEDOR,
           C.GoalQuantity = V.PREVISAO_QTDE,
           C.GoalValue = V.PREVISAO_VALOR,
           C.ChangedDate = @Baseline
      FROM GalritecSalesmanSaleGoalControl C
     INNER JOIN LOJAS_PREVISAO_VENDAS_VENDEDOR V ON V.FILIAL = C.StoreName AND V.DATA_VENDA_MENSAL = C.MonthDate AND V.VENDEDOR = C.SalesmanCode
     WHERE C.SaleDate <> V.DATA_VENDA
        OR C.SalesmanName <> V.NOME_VENDEDOR
        OR ISNULL(C.GoalQuantity, -1) <> ISNULL(V.PREVISAO_QTDE, -1)
        OR ISNULL(C.GoalValue, -1) <> ISNULL(V.PREVISAO_VALOR, -1)

    INSERT INTO GalritecSalesmanSaleGoalControl (StoreName, SaleDate, MonthDate, SalesmanCode, SalesmanName, GoalQuantity, GoalValue, ChangedDate)
    SELECT V.FILIAL, V.DATA_VENDA, V.DATA_VENDA_MENSAL, V.VENDEDOR, V.NOME_VENDEDOR, V.PREVISAO_QTDE, V.PREVISAO_VALOR, @Baseline
      FROM LOJAS_PREVISAO_VENDAS_VENDEDOR V
     WHERE NOT EXISTS (SELECT 1 FROM GalritecSalesmanSaleGoalControl C WHERE C.StoreName = V.FILIAL AND C.MonthDate = V.DATA_VENDA_MENSAL AND C.SalesmanCode = V.VENDEDOR)

    -- Daily goals come from the ERP's own LOJAS_PREVISAO_VENDAS (the table the two above extend), last so a missing table leaves the others done.
    UPDATE C
       SET C.GoalQuantity = D.PREVISAO_QTDE,
           C.GoalValue = D.PREVISAO_VALOR,
           C.ChangedDate = @Baseline
      FROM GalritecDailySaleGoalControl C
     INNER JOIN LOJAS_PREVISAO_VENDAS D ON D.FILIAL = C.StoreName AND D.DATA_VENDA = C.SaleDate
     WHERE ISNULL(C.GoalQuantity, -1) <> ISNULL(D.PREVISAO_QTDE, -1)
        OR ISNULL(C.GoalValue, -1) <> ISNULL(D.PREVISAO_VALOR, -1)

    INSERT INTO GalritecDailySaleGoalControl (StoreName, SaleDate, GoalQuantity, GoalValue, ChangedDate)
    SELECT D.FILIAL, D.DATA_VENDA, D.PREVISAO_QTDE, D.PREVISAO_VALOR, @Baseline
      FROM LOJAS_PREVISAO_VENDAS D
     WHERE NOT EXISTS (SELECT 1 FROM GalritecDailySaleGoalControl C WHERE C.StoreName = D.FILIAL AND C.SaleDate = D.DATA_VENDA)
END
