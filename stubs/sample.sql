-- Sample rows for the local "mdb" (SQLite syntax: a backslash is plain text, '' is a quote),
-- so that a first run from the local side has something to copy.
INSERT INTO offices (code, name) VALUES (1, '본사');
INSERT INTO storehouses (code, name) VALUES (1, '본창고');
INSERT INTO employees (code, name) VALUES (1, '시스템사용자'), (2, '김철수');
INSERT INTO customers (code, name, balance, rate, is_use, memo, reg_date) VALUES
  (1, '(주)한빛상사', 1234567.89, 0.125, 1, 'O''Brien "quoted"', '2024-01-31 09:15:00'),
  (2, 'C:\temp\path', -50.5, 3.0, 0, NULL, NULL),
  (3, '가나다', 0, NULL, 1, '줄1
줄2', '1999-12-31 23:59:59');
INSERT INTO product_category (code, name, parent_code) VALUES (1, '전체', NULL), (2, '식품', 1);
INSERT INTO product_m (code, name, boru_code, box_code) VALUES (1, '라면', NULL, 2), (2, '라면 박스', NULL, NULL);
INSERT INTO account_category (code, name, parent_code) VALUES (1, '자산', NULL), (2, '유동자산', 1);
INSERT INTO accounts (code, name, sum_code, rel_code) VALUES (101, '현금', NULL, NULL), (102, '보통예금', 101, 101);
INSERT INTO authority_item (code, name, data_created) VALUES (1, '판매', '2023-05-01 10:00:00');
INSERT INTO product_loadplace (code, name, data_updated) VALUES (1, 'A-1', '2023-05-02 11:30:00');
INSERT INTO sale_m (midx, name) VALUES (1, '판매1'), (99999, '판매2'), (100000, '판매3'), (250000, '판매4');
INSERT INTO sale_d (code, midx, name) VALUES (1, 1, '판매1-1'), (2, 1, '판매1-2'), (3, 250000, '판매4-1');
INSERT INTO stock_move (nidx, name) VALUES (5, '이동1'), (123456, '이동2');
