<tr id="ctl04_TodouhukenRow"><td><strong>–kŠC“¹</strong><ul></ul></td></tr>
